/// <summary>
/// Opens and closes the egg popup in response to the EggUI_Open and EggUI_Close messages registered
/// with MessageCenter. At most one EggRewardPanel2 is held: OpenUI creates one only when none
/// exists. CloseUI closes the panel if it is still open and always drops the reference, so the next
/// open message builds a fresh panel.
/// </summary>
public class EggViewModule : UIControllerBase
{
    private ChoosePropLayer controller;
    private EggRewardPanel2 view;

    public override uint GetCloseUIMsg(string uiName)
    {
        // Every uiName maps to the same close message; the argument is ignored.
        return closeMsg;
    }

    public override void OpenUI(object args = null)
    {
        if (view == null)
        {
            view = new EggRewardPanel2(this);
            view.Open(args);
        }
    }

    protected override void RegisterEvents()
    {
        //所有关闭当前界面的操作通过通知来关闭该界面
        //业务脚本不持有controller和view的引用
        MessageCenter.AddListener(openMsg, OpenUI);
        MessageCenter.AddListener(closeMsg, CloseUI);
    }

    public override void CloseUI(object args = null)
    {
        if (view != null && view.isClose == false)
        {
            view.Close();
        }
        view = null;
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(openMsg, OpenUI);
        MessageCenter.RemoveListener(closeMsg, CloseUI);
    }

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }

    // 非弹窗打开不需要关闭  关闭面板消息
    private readonly uint closeMsg = (uint)UiMessageIds.EggUI_Close;

    // 打开面板的消息
    private readonly uint openMsg = (uint)UiMessageIds.EggUI_Open;

    public override uint GetOpenUIMsg(string uiName)
    {
        return openMsg;
    }
}
