/*
 * Holds three types: a controller that builds and opens one PackPopup when its open message
 * arrives and closes it on its close message, a host module that exposes itself through a static
 * Instance only while its UI is bound, and a model whose load, unload, dispose and init hooks do
 * nothing.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class LuckyPackController : UIControllerBase
{

    private uint UI_Open = UiMessageIds.LuckyPackUI_Open;
    private uint UI_Close = UiMessageIds.LuckyPackUI_Close;
    /// <summary>
    /// Returns the same id whatever uiName is passed, as GetCloseUIMsg does.
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return this.UI_Open;
    }
    public override uint GetCloseUIMsg(string uiName)
    {
        return this.UI_Close;
    }
    PackPopup mUI;
    public override void OpenUI(System.Object args = null)
    {
        // An open while a popup is held is ignored, so at most one popup exists at a time.
        if (this.mUI == null)
        {
            this.mUI = new PackPopup(this);
            this.mUI.Open(args);
        }
    }

    public override void CloseUI(System.Object args = null)
    {
        if (this.mUI != null)
        {
            // Close is skipped when the popup already reports itself closed, and the reference is
            // cleared either way so the next open builds a new popup.
            if (!this.mUI.isClose)
            {
                this.mUI.Close();
            }
        }
        this.mUI = null;
    }

    protected override void RegisterEvents()
    {
        // Registered with the same delegates that UnregisterEvents removes, so both must keep
        // naming these exact methods.
        MessageCenter.AddListener(this.UI_Open, this.OpenUI);
        MessageCenter.AddListener(this.UI_Close, this.CloseUI);
    }
    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(this.UI_Open, this.OpenUI);
        MessageCenter.RemoveListener(this.UI_Close, this.CloseUI);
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
}

public class HudHostView : ModuleBase
{
    /// <summary>
    /// Set on bind and cleared on unbind, so it is null whenever no view is bound.
    /// </summary>
    public static HudHostView Instance { get; private set; }
    protected override void OnBindUI()
    {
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
public class HudSubView : ModelBase
{
   
    protected override void OnLoadModel()
    {
      

    }
    protected override void OnUnloadModel()
    {
     

    }
    protected override void OnDisposeModel()
    {
    }
    protected override void OnInitModel()
    {
    }
}
