/// <summary>
/// Three periods valued 7, 30 and 365; no member is 0, so the default has no name.
/// </summary>
public enum TimePeriod
{
    Week = 7,
    Month = 30,
    Year = 365,
}
