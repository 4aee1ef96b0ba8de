/// <summary>
/// Fixed display text for win and lose messages, the start prompt and a blank time.
/// </summary>
public static class Strings
{
    public static string playerLose = "YOU LOSE";
    public static string playerWin = "YOU WIN";
    public static string go = "GO";
    public static string timeIsOut = "--.--";
}
