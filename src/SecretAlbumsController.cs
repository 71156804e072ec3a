/*
 * Defines the data sent to the secret album detail screen and the controller that opens and closes
 * SecretAlbumsPanel. The open and close message IDs are registered with MessageCenter in
 * RegisterEvents. An open creates a panel only if none exists. A close closes a still-open panel,
 * then drops it so the next open builds a new one. SecretAlbumsPanel fills SecretAlbumEventData
 * from a config row when that row is tapped.
 */
using System;
using UnityEngine;
public class SecretAlbumEventData
{
    /// <summary>
    /// Index is the row's position in the panel's config list, the same value checked against the
    /// unlock list.
    /// </summary>
    public int Index;
    public int[] State;
    public float Price;
    public int PayType;
    public int SubscribeUnlock;
    public float DiscountPrice;
    public string Name;
    public string Name2;
    public int GoldCoins;
    public int AD;
    public int CD;
}

/// <summary>
/// 秘密相册 Controller
/// </summary>
public class SecretAlbumsController : UIControllerBase
{
    private SecretAlbumsPanel view;
    private AlbumLockState state;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    public override void OpenUI(object args = null)
    {
        if (view == null)
        {
            view = new SecretAlbumsPanel(this);
            view.Open(args);
        }
    }

    public override void CloseUI(object args = null)
    {
        if (view != null && !view.isClose)
        {
            view.Close();
        }
        view = null;
    }

    private uint openMsg = UiMessageIds.SecretAlbumsUI_Open;// 打开页面
    private uint closeMsg = UiMessageIds.SecretAlbumsUI_Close;// 关闭页面
    public override uint GetOpenUIMsg(string uiName)
    {
        return openMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return closeMsg;
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(openMsg, OpenUI);
        MessageCenter.AddListener(closeMsg, CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(openMsg, OpenUI);
        MessageCenter.RemoveListener(closeMsg, CloseUI);
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}
