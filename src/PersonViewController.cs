/*
 * Owns at most one PersonMenuPanel, which opens on the PersonViewUI open message and closes on the
 * matching close message through the message center. OpenUI builds a panel only when none is held
 * and passes its argument to the panel's Open. CloseUI closes a still-open panel and always clears
 * the reference. GetOpenUIMsg and GetCloseUIMsg return the same two IDs for any name.
 */
using UnityEngine;
using GartaZa;
using DG.Tweening;

public class PersonViewController : UIControllerBase
{
    private PersonMenuPanel personViewUI;
    private PersonViewModel viewModel;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    /// <summary>
    /// 打開界面
    /// </summary>
    public override void OpenUI(object args = null)
    {
        // Repeat open messages are ignored while a panel is held, so the current panel keeps its
        // unsaved avatar selection.
        if (personViewUI == null)
        {
            personViewUI = new PersonMenuPanel(this);
            personViewUI.Open(args);
        }
    }

    /// <summary>
    /// 關閉界面
    /// </summary>
    public override void CloseUI(object args = null)
    {
        if (personViewUI != null && personViewUI.isClose == false)
        {
            personViewUI.Close();
        }
        // Cleared even if the panel had already closed, so the next open builds a new panel that
        // reads the stored avatar again on show.
        personViewUI = null;
    }

    /// <summary>
    /// 返回界面的打開消息
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return Open_PersonViewUI_Msg;
    }

    /// <summary>
    /// 返回界面的關閉消息
    /// </summary>
    public override uint GetCloseUIMsg(string uiName)
    {
        return Close_PersonViewUI_Msg;
    }

    /// <summary>
    /// 註冊訊息
    /// </summary>
    protected override void RegisterEvents()
    {
        // UnregisterEvents must remove these same method references.
        MessageCenter.AddListener(Open_PersonViewUI_Msg, OpenUI);
        MessageCenter.AddListener(Close_PersonViewUI_Msg, CloseUI);
    }

    /// <summary>
    /// 註銷訊息
    /// </summary>
    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(Open_PersonViewUI_Msg, OpenUI);
        MessageCenter.RemoveListener(Close_PersonViewUI_Msg, CloseUI);
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {

    }


    uint Open_PersonViewUI_Msg = UiMessageIds.PersonViewUI_Open;
    //打開PersonViewUI消息;

    uint Close_PersonViewUI_Msg = UiMessageIds.PersonViewUI_Close;
    //關閉PersonViewUI消息;
}
