/// <summary>
/// Lazily creates and caches two shared timers from the timer manager singleton under the same
/// name: a simple one on scaled time and a full one on unscaled time. Each is created on first
/// property access and reused afterwards.
/// </summary>
public static class TimerHub
{
	private static GartaZa.EasyTimer simpleTimer;

	private static GartaZa.Timer unscaledTimer;

	private static string timerName = "TimerHelper";

	public static GartaZa.EasyTimer SimpleTimer
	{
		get
		{
			if (simpleTimer == null)
			{
				simpleTimer = GartaZa.SingletonUnity<GartaZa.TimerIManager>.Instance.CreateSimpleTimer(timerName, TimeSource.Time);
			}
			return simpleTimer;
		}
	}

	public static GartaZa.Timer UnscaledTimer
	{
		get
		{
			if (unscaledTimer == null)
			{
				unscaledTimer = GartaZa.SingletonUnity<GartaZa.TimerIManager>.Instance.CreateTimer(timerName, TimeSource.UnscaledTime);
			}
			return unscaledTimer;
		}
	}
}
