using GartaZa;
using UnityEngine;
using Xunit;

// The frame loop drives coroutines and tweens that the jobs wait on (scene switch, delayed calls).
public class FrameLoopTests
{
    [Fact]
    public void SwitchSceneCallsBackAfterItsWaitAndNotBefore()
    {
        TestSetup.Init();
        float calledAt = -1, start = Time.time;
        SceneSwitchManager.Instance.SwitchScene(1, _ => calledAt = Time.time - start, null);
        EngineLoop.Run(0.05f);
        Assert.Equal(-1, calledAt);
        EngineLoop.Run(0.2f);
        Assert.InRange(calledAt, 0.099f, 0.2f);
    }

    [Fact]
    public void DelayedCallFiresAtItsTime()
    {
        TestSetup.Init();
        bool done = false;
        DG.Tweening.DOVirtual.DelayedCall(0.5f, () => done = true);
        EngineLoop.Run(0.4f);
        Assert.False(done);
        EngineLoop.Run(0.2f);
        Assert.True(done);
    }
}
