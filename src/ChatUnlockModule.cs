/*
 * Opens and closes the chat unlock popup when its two MessageCenter message ids arrive.
 * RegisterEvents binds OpenUI and CloseUI to those ids, and UnregisterEvents removes them. OpenUI
 * creates and opens a ChatUnlockUI only when none is held, so this module never holds more than
 * one view.
 */
using GartaZa;
/// <summary>
///     隐藏语音皮肤解锁
/// </summary>
public class ChatUnlockModule : UIControllerBase
{
    private ChatUnlockUI _ui;
    private ChatNumberHandler _handler;
    private uint _openMsg = UiMessageIds.ChatUnlockUI_Open;
    private uint _closeMsg = UiMessageIds.ChatUnlockUI_Close;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    public override void OpenUI(object args = null)
    {
        if (_ui == null)
        {
            _ui = new ChatUnlockUI(this);
            _ui.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        // Close is skipped when the view is already closed. The reference is still cleared so a
        // later OpenUI creates a new view.
        if (_ui != null && !_ui.isClose)
        {
            _ui.Close();
        }

        _ui = null;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return _openMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return _closeMsg;
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(_openMsg, this.OpenUI);
        MessageCenter.AddListener(_closeMsg, this.CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(_openMsg, this.OpenUI);
        MessageCenter.RemoveListener(_closeMsg, this.CloseUI);
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}
