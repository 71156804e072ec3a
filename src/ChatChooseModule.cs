/*
 * Opens and closes the chat chooser popup when its two message ids arrive through MessageCenter.
 * RegisterEvents binds OpenUI and CloseUI to those ids, and UnregisterEvents removes the same two
 * handlers. OpenUI creates and opens a ChatChooseUI only when none is held, so this module never
 * holds more than one view.
 */
using GartaZa;
/// <summary>
///     选择聊天
/// </summary>
public class ChatChooseModule : UIControllerBase
{
    private ChatChooseUI _ui;
    private ChatSubsystem _subsystem;
    private uint _openMsg = UiMessageIds.ChatChooseUI_Open;
    private uint _closeMsg = UiMessageIds.ChatChooseUI_Close;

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
            _ui = new ChatChooseUI(this);
            _ui.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        // Close is skipped when the view already reports itself closed. The reference is cleared
        // either way, so the next OpenUI builds a new view.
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
