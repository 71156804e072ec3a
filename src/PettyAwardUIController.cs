/*
 * Shows the award-claim panel in response to two message ids. RegisterEvents binds those ids to
 * OpenUI and CloseUI through MessageCenter, and these create or close the one PettyAwardPanel the
 * controller holds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//领取奖金界面
public class PettyAwardUIController : UIControllerBase
{
    uint open = UiMessageIds.PettyAwardUI_Open;
    uint close = UiMessageIds.PettyAwardUI_Close;

    PettyAwardPanel pettyAwardUI;

    PersonViewInfoModel pettyGuessGameView;

    protected override void OnBindUI()
    {

    }

    protected override void OnUnbindUI()
    {

    }

    public override void OpenUI(object args = null)
    {
        // A second open message while a panel exists is ignored, so at most one panel is held at a
        // time.
        if (pettyAwardUI == null)
        {
            pettyAwardUI = new PettyAwardPanel(this);
            pettyAwardUI.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (pettyAwardUI != null && !pettyAwardUI.isClose)
        {
            pettyAwardUI.Close();
        }
        // Cleared even if the panel had already closed itself, so the next open message builds a
        // fresh panel.
        pettyAwardUI = null;
    }

    /// <summary>
    /// The uiName argument is not consulted, and the same id is returned for any name.
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return open;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return close;
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(open, OpenUI);
        MessageCenter.AddListener(close, CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(open, OpenUI);
        MessageCenter.RemoveListener(close, CloseUI);
    }

    protected override void OnRefreshViewData()
    {

    }

    protected override void OnReleaseViewData()
    {

    }
}
