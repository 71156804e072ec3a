using UnityEngine;

// The largest unit a countdown shows (GameUtils.TimeFormat).
public enum TimeUnit
{
    Second,
    Minute,
    Hour,
    Day,
}

// Which clock a timer follows.
public enum TimeSource
{
    Time,
    UnscaledTime,
}

public static class TimeConstants
{
    public static readonly WaitForSeconds WaitFor100ms = new WaitForSeconds(0.1f);
}
