using Xunit;

// Job 2's board: a binding class built from res/ui through the binder, its bound children, a tap and a page change.
public class ToolkitViewTests
{
    [Fact]
    public void ArrowGamePanelIsBuiltWithItsBoundChildren()
    {
        TestSetup.Init();
        ArrowGameBinder.BindAll();
        ArrowGamePanel panel = ArrowGamePanel.CreateInstance();
        Assert.IsType<HeartsBoard>(panel.HeartsPanel);
        Assert.IsType<PettyButton>(panel.btn_petty);
        Assert.Same(panel.HeartsPanel, panel.GetChild("HeartsPanel"));

        int taps = 0;
        panel.btn_close.onClick.Add(() => taps++);
        AudioSettings.root.AddChild(panel);
        Assert.True(ToolkitDebug.Tap("com_arrow_game/btn_close"));
        Assert.Equal(1, taps);

        int changes = 0;
        panel.mode.onChanged.Add(() => changes++);
        panel.mode.selectedIndex = 2;
        Assert.Equal(1, changes);
        Assert.Contains("com_arrow_game", ToolkitDebug.Tree());
        AudioSettings.root.RemoveChild(panel);
    }

    [Fact]
    public void AMissingItemGivesNull()
    {
        TestSetup.Init();
        Assert.Null(ObjectFactory.CreateObject("Arrow_game", "no_such_item"));
    }
}
