/// <summary>
/// Internal enum of three days valued 1 to 3; no member equals 0.
/// </summary>
internal enum SignInDay
{
    day1 = 1,
    day2 = 2,
    day3 = 3,
}
