/*
 * Opens and closes one end-of-level panel in response to two message ids, and also holds a module
 * that exposes itself through a static Instance while bound, plus a model type whose lifecycle
 * hooks are empty. RegisterEvents links the open and close ids to OpenUI and CloseUI. OpenUI
 * creates and opens a LevelEndPanel only when none exists, and CloseUI releases it so that the
 * next open message builds a fresh panel.
 */
using DG.Tweening;
using UnityEngine;
using static UnityEngine.UI.GridLayoutGroup;

public class EndUIController : UIControllerBase
{
    private LevelEndPanel endPanel;
    private NetworkErrorModelBase model;
    protected override void OnBindUI()
    {
    }
    protected override void OnUnbindUI()
    {
    }
    /// <summary>
    /// The args are passed to the panel only when it is first created; a repeated open message does
    /// nothing until CloseUI runs.
    /// </summary>
    public override void OpenUI(object args = null)
    {
        if (endPanel == null)
        {
            endPanel = new LevelEndPanel(this);
            endPanel.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (endPanel != null && !endPanel.isClose)
        {
            endPanel.Close();
        }
        // The reference is cleared even if the panel had already closed itself, so reopening
        // works.
        endPanel = null;
    }

    /// <summary>
    /// uiName is ignored, so every name maps to the same id.
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return openMsgId;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return closeMsgId;
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(openMsgId, OpenUI);
        MessageCenter.AddListener(closeMsgId, CloseUI);
    }

    protected override void UnregisterEvents()
    {        
        MessageCenter.RemoveListener(openMsgId, OpenUI);
        MessageCenter.RemoveListener(closeMsgId, CloseUI);
    }

    protected override void OnRefreshViewData() 
    {
    }

    protected override void OnReleaseViewData()
    {
    }


    private uint openMsgId = UiMessageIds.NewEndUI_Open; //打开
    private uint closeMsgId = UiMessageIds.NewEndUI_Close; //关闭
}

public class EndUIModule : ModuleBase
{
    public static EndUIModule Instance { get; private set; }
    private EndUIPanel panel;

    protected override void OnBindUI()
    {
        // The latest module to enter replaces any earlier Instance; OnUnbindUI sets it back to null.
        Instance = this;
    }

    protected override void OnUnbindUI()
    {
        Instance = null;
    }

    protected override void RegisterEvents()
    {
    }

    protected override void UnregisterEvents()
    {
    }

    protected override void OnRefreshViewData() 
    {
    }

    protected override void OnReleaseViewData()
    {
    }

}

public class EndUIPanel : ModelBase
{
    protected override void OnLoadModel()
    {

    }

    protected override void OnUnloadModel()
    {

    }

    protected override void OnInitModel()
    {

    }

    protected override void OnDisposeModel()
    {

    }
}
