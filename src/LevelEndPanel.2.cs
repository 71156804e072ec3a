using DG.Tweening;
using nucleus;
using UnityEngine;
using static UnityEngine.UI.GridLayoutGroup;

public class EndUIController : UIControllerBase
{
    private LevelEndPanel endPanel;
    private NetworkErrorModelBase model;
    protected override void OnEnter()
    {
    }
    protected override void OnExit()
    {
    }
    public override void OpenUI(object args = null)
    {
        // Opens only while no panel is held, so a repeated open message never stacks a second
        // panel; the open arguments of a later message are ignored until CloseUI clears the field.
        if (endPanel == null)
        {
            endPanel = new LevelEndPanel(this);
            endPanel.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        // Skips Close when the panel already reports itself closed, so it is not closed twice.
        if (endPanel != null && !endPanel.isClose)
        {
            endPanel.Close();
        }
        // Cleared even when Close was skipped, so the next open message always builds a fresh
        // panel.
        endPanel = null;
    }

    /// <summary>
    /// Every UI name maps to the same pair of message ids.
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return openMsgId;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return closeMsgId;
    }

    protected override void AddListeners()
    {
        MessageCenter.AddListener(openMsgId, OpenUI);
        MessageCenter.AddListener(closeMsgId, CloseUI);
    }

    protected override void RemoveListeners()
    {        
        MessageCenter.RemoveListener(openMsgId, OpenUI);
        MessageCenter.RemoveListener(closeMsgId, CloseUI);
    }

    protected override void OnShow() 
    {
    }

    protected override void OnHide()
    {
    }


    private uint openMsgId = UiMessageIds.NewEndUI_Open; //打开
    private uint closeMsgId = UiMessageIds.NewEndUI_Close; //关闭
}

public class EndUIModule : ModuleBase
{
    public static EndUIModule Instance { get; private set; }
    private EndUIPanel panel;

    protected override void OnEnter()
    {
        // The latest module to enter replaces any earlier Instance; OnExit sets it back to null.
        Instance = this;
    }

    protected override void OnExit()
    {
        Instance = null;
    }

    protected override void AddListeners()
    {
    }

    protected override void RemoveListeners()
    {
    }

    protected override void OnShow() 
    {
    }

    protected override void OnHide()
    {
    }

}

public class EndUIPanel : ModelBase
{
    protected override void OnCreate()
    {

    }

    protected override void OnDestroy()
    {

    }

    protected override void OnShow()
    {

    }

    protected override void OnHide()
    {

    }
}
