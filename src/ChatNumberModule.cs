/*
 * Opens and closes the popup that adds chat uses, in response to two MessageCenter message ids.
 * RegisterEvents binds OpenUI and CloseUI to those ids, and UnregisterEvents removes them. OpenUI
 * builds and opens a ChatNumberUI only when none is held, so this module never holds more than one
 * view.
 */
using GartaZa;
/// <summary>
///     添加语音次数
/// </summary>
public class ChatNumberModule : UIControllerBase
{
    private ChatNumberUI _ui;
    private ChatChooseHandler _handler;
    private uint _openMsg = UiMessageIds.ChatNumberUI_Open;
    private uint _closeMsg = UiMessageIds.ChatNumberUI_Close;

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
            _ui = new ChatNumberUI(this);
            _ui.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        // Close is skipped when the view is already closed. The reference is still cleared so the
        // next OpenUI makes a new view.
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
