/*
 * Routes two message ids through a controller that builds a ThreeDaysGiftUI view on the open
 * message and closes and drops it on the close message. RegisterEvents and UnregisterEvents tie
 * OpenUI and CloseUI to MessageCenter, and GetOpenUIMsg and GetCloseUIMsg return the same ids
 * whatever name they are given. ThreeDaysGiftInstance publishes the last bound instance through a
 * static property.
 */
using DG.Tweening;
using UnityEngine;
/// <summary>
/// 三日礼包UI
/// </summary>
public class ThreeDaysGiftModule : UIControllerBase
{
    /// <summary>
    /// 打开面板事件
    /// </summary>
    private uint UIOpenMsgID = UiMessageIds.ThreeDaysGiftUI_Open;
    /// <summary>
    /// 关闭面板事件
    /// </summary>
    private uint UICloseMsgID = UiMessageIds.ThreeDaysGiftUI_Close;
    /// <summary>
    /// 窗口代理类
    /// </summary>
    private ThreeDaysGiftUI uiLogic;
    private SubUnlockSubsystem uiView;
    protected override void OnBindUI()
    {
    }
    protected override void OnUnbindUI()
    {
    }
    /// <summary>
    /// 打开UI
    /// </summary>
    public override void OpenUI(object args = null)
    {
        // A second open while a view exists is ignored, args included; a new view is only built
        // after CloseUI has cleared the field.
        if (uiLogic == null)
        {
            uiLogic = new ThreeDaysGiftUI(this);
            uiLogic.Open(args);
        }
    }
    /// <summary>
    /// 关闭UI
    /// </summary>
    public override void CloseUI(object args = null)
    {
        if (uiLogic != null && uiLogic.isClose == false)
        {
            uiLogic.Close();
        }
        // Cleared even when the view had already closed itself, so the next OpenUI builds a fresh
        // view.
        uiLogic = null;
    }
    /// <summary>
    /// 获取打开UI事件
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return UIOpenMsgID;
    }
    /// <summary>
    /// 获取关闭UI事件
    /// </summary>
    public override uint GetCloseUIMsg(string uiName)
    {
        return UICloseMsgID;
    }
    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(UIOpenMsgID, new System.Action<object>(OpenUI));
        MessageCenter.AddListener(UICloseMsgID, new System.Action<object>(CloseUI));
    }
    protected override void UnregisterEvents()
    {
        // A new delegate over the same instance method compares equal to the one added, which is
        // what lets removal match.
        MessageCenter.RemoveListener(UIOpenMsgID, new System.Action<object>(OpenUI));
        MessageCenter.RemoveListener(UICloseMsgID, new System.Action<object>(CloseUI));
    }
    protected override void OnRefreshViewData()
    {
    }
    protected override void OnReleaseViewData()
    {
    }
}
public class ThreeDaysGiftInstance : ModuleBase
{
    private ThreeDaysGiftSubView subView;
    public static ThreeDaysGiftInstance Instance { get; private set; }
    protected override void OnBindUI()
    {
        Instance = this;
    }
    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
public class ThreeDaysGiftSubView : ModelBase
{
    protected override void OnLoadModel()
    {
    }
    protected override void OnUnloadModel()
    {
    }
}
