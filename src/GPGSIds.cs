/// <summary>
/// Holds achievement and leaderboard identifier strings as compile-time constants, so callers
/// reference one shared name instead of repeating each literal.
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// Because these are const, each value is copied into calling code when it compiles, so
    /// changing a string here takes effect only in code rebuilt afterwards.
    /// </summary>
    public const string achievement_complete_100_races = "ACHIEVEMENT_COMPLETE_100_RACES_ID";
    public const string achievement_first_win = "ACHIEVEMENT_FIRST_WIN_ID";
    public const string achievement_unlock_all_cars = "ACHIEVEMENT_UNLOCK_ALL_CARS_ID";
    /// <summary>
    /// Leaderboard and achievement identifiers are mixed in one list, not grouped by kind or
    /// threshold.
    /// </summary>
    public const string leaderboard_win_count = "LEADERBOARD_WIN_COUNT_ID";
    public const string achievement_drive_100_km = "ACHIEVEMENT_DRIVE_100_KM_ID";
    public const string achievement_complete_50_races = "ACHIEVEMENT_COMPLETE_50_RACES_ID";
    public const string achievement_drive_1_km = "ACHIEVEMENT_DRIVE_1_KM_ID";
    public const string achievement_win_5_times = "ACHIEVEMENT_WIN_5_TIMES_ID";
    public const string achievement_drive_10_km = "ACHIEVEMENT_DRIVE_10_KM_ID";
    public const string leaderboard_total_mileage = "LEADERBOARD_TOTAL_MILEAGE_ID";
    public const string achievement_complete_10_races = "ACHIEVEMENT_COMPLETE_10_RACES_ID";
    public const string achievement_complete_25_races = "ACHIEVEMENT_COMPLETE_25_RACES_ID";
    public const string leaderboard_race_count = "LEADERBOARD_RACE_COUNT_ID";
    public const string achievement_explore_all_tracks = "ACHIEVEMENT_EXPLORE_ALL_TRACKS_ID";
}
