using GartaZa;
using UnityEngine;
using Xunit;

// The frame loop drives the coroutines the game waits on (a scene switch).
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
}
