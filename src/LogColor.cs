/// <summary>
/// Color strings: three hex codes, and the color name red for Exception.
/// </summary>
public static class LogColor
{
    public const string Info = "#4CAF50";
    public const string Warning = "#CC9A06";
    public const string Error = "#CC423B";
    public const string Exception = "red";
}
