using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine, the toolkit and the game keep static state: tests run one at a time in one game,
// with one data folder for the whole run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestSetup
{
    static TestSetup()
    {
        EngineLoop.DataFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    }

    public static void Init() { }
}

// Boots the game once (Boot on a GameObject, as host/ does) against the in-process server stand-in.
public static class GameBoot
{
    static bool booted;

    // Runs frames until the condition holds or the game time runs out; true when it held.
    public static bool RunUntil(Func<bool> condition, float seconds = 60f)
    {
        for (float t = 0; t < seconds; t += EngineLoop.Step)
        {
            if (condition()) return true;
            EngineLoop.Tick();
        }
        return condition();
    }

    public static void ToLogin()
    {
        TestSetup.Init();
        if (booted) return;
        booted = true;
        string server = ServerFixture.Url;
        new GameObject("Boot").AddComponent<Boot>();
        Assert.True(RunUntil(() => ToolkitDebug.Find("Normal/com_login_page") != null), "login screen");
    }

    // Brings the lobby up the way the game does: start on the login screen, else the lobby's own open message.
    public static void ToLobby()
    {
        ToLogin();
        if (ToolkitDebug.Find("Normal/com_login_page") != null)
        {
            RunUntil(() => false, 0.5f);
            Assert.True(ToolkitDebug.Tap("Normal/com_login_page/btn_login"), "start button");
        }
        else if (ToolkitDebug.Find("Normal/com_hall") == null)
        {
            UIEventType.Instance.Dispatch(UiMessageIds.MainUI_Open);
        }
        Assert.True(RunUntil(() => ToolkitDebug.Find("Normal/com_hall") != null, 10f), "lobby");
        // A new player's first-run guide comes over the first lobby: a player starts its game and goes back.
        if (ToolkitDebug.Find("Loading/com_guide") != null)
        {
            RunUntil(() => false, 1f);
            Assert.True(ToolkitDebug.Tap("Loading/com_guide/btn_new_start"), "guide start");
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ExitGame, null);
        }
        // A player closes what earlier screens left open (an offer such as the wheel pops up when a
        // pack closes), since an open popup blocks the boards' taps.
        for (int i = 0; i < 5; i++)
        {
            var open = ((UiComponent)ToolkitDebug.Find("Popup")).GetChildren()
                .FirstOrDefault(p => p.name != "mask" && ToolkitDebug.Find("Popup/" + p.name + "/btn_close") != null);
            if (open == null) break;
            RunUntil(() => false, 0.5f);
            ToolkitDebug.Tap("Popup/" + open.name + "/btn_close");
            RunUntil(() => false, 0.5f);
        }
    }
}
