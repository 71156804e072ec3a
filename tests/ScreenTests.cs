using System.Linq;
using Xunit;

// The game's screens open on their open message and close on their close message (UIBase, UIControllerBase).
public class ScreenTests
{
    static int Count(string layer, string name) =>
        ((UiComponent)ToolkitDebug.Find(layer)).GetChildren().Count(c => c.name == name);

    [Fact]
    public void AScreenOpensOnceOnItsMessageAndClosesOnItsCloseMessage()
    {
        GameBoot.ToLobby();
        UIEventType.Instance.Dispatch(UiMessageIds.AdcomingUI_Open);
        UIEventType.Instance.Dispatch(UiMessageIds.AdcomingUI_Open);
        GameBoot.RunUntil(() => false, 0.1f);
        Assert.Equal(1, Count("Popup", "com_adcoming"));
        Assert.True(GartaZa.UIManager.Instance.IsExistUI("AdcomingUI"));

        UIEventType.Instance.Dispatch(UiMessageIds.AdcomingUI_Close);
        GameBoot.RunUntil(() => false, 0.5f);
        Assert.Equal(0, Count("Popup", "com_adcoming"));
        Assert.False(GartaZa.UIManager.Instance.IsExistUI("AdcomingUI"));
    }
}
