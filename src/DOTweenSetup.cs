/*
 * Configures the DOTween tween library at startup: tween capacity, linear default easing and
 * verbose logging.
 */
using DG.Tweening;

public static class DOTweenSetup
{
	public static void Init()
	{
		DOTween.Init()?.SetCapacity(1024, 1024);
		DOTween.SetTweensCapacity(1024, 1024);
		DOTween.defaultEaseType = Ease.Linear;
		DOTween.defaultEaseOvershootOrAmplitude = 1.70158f;
		DOTween.defaultEasePeriod = 0f;
		DOTween.logBehaviour = LogBehaviour.Verbose;
	}
}
