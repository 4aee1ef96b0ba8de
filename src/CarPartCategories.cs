/// <summary>
/// Part categories; the order is the index of each part in the installed-parts string.
/// </summary>
public enum CarPartCategories
{
    BumperFront,
    BumperRear,
    Spoyler,
    SpoylerBonus,
    RearLights,
    HeadLights,
    LowRide,
    Wheels,
    WheelsBonus
}
