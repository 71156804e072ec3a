/*
 * Shows a popup with a five-second countdown that ends in an interstitial ad. AdcomingController
 * listens for the open and close messages, builds one AdcomingPanel per open and drops it on
 * close. When shown, the panel starts a DOTween countdown that writes each whole second to the
 * label. When the countdown finishes, the panel closes itself and shows the interstitial. The
 * remove-ad button opens the lucky pack popup and pauses the countdown, and the pack_close game
 * event resumes it, while AdcomingModule just publishes itself through a static Instance while
 * bound.
 */
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using GartaZa;

public class AdcomingModule : ModuleBase
{
    private AdcomingView view;

    /// <summary>
    /// Set in OnBindUI and cleared in OnUnbindUI, so it is null whenever the module is not bound.
    /// </summary>
    public static AdcomingModule Instance
    {
        get;
        private set;
    }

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

public class AdcomingView : ModelBase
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

public class AdcomingPanel : UIBase
{
    private AdcomingController controller;
    private AdcomingView view;
    private AdComingView adView;
    /// <summary>
    /// Created in HandleOnOpened, and both HandleRemoveAdClick and HandlePackCloseEvent use it, so
    /// they depend on the panel having been shown first.
    /// </summary>
    private Tween countdownTween = null;
    /// <summary>
    /// Used as both the start value and the duration in seconds, so the tweened value drops by one
    /// each second.
    /// </summary>
    private int countdownSeconds = 5;
    public AdcomingPanel(AdcomingController controller) : base(controller)
    {
        uiName = "AdcomingUI";
        this.controller = controller;
    }
    protected override void OnInitialize()
    {
    }
    protected override void RegisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.pack_close, HandlePackCloseEvent);
    }

    /// <summary>
    /// Runs when the tween reaches 0: the popup is closed through the controller, then the
    /// interstitial for the given placement key is shown.
    /// </summary>
    private void HandleCountdownComplete()
    {
        CtrlCloseUI();
        GameHelper.ShowInterstitial("interstitial_gameend");
    }

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_Pack_16";
        config.assetName = "com_adcoming";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    private void HandleRemoveAdClick()
    {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.LuckyPackUI_Open, true);
        // The countdown is held while the pack popup is open, and HandlePackCloseEvent resumes it.
        countdownTween.Pause();
    }

    protected override void OnShow(object args)
    {
        HandleOnOpened();
    }

    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.pack_close, HandlePackCloseEvent);
    }
    protected override void OnHide()
    {
    }
    protected override void BindView()
    {
        adView = baseUI as AdComingView;
    }
    private void HandlePackCloseEvent(object args)
    {
        countdownTween.Play();
    }

    private void HandleCountdownUpdate(float value)
    {
        // The cast truncates, so the label reads 4 as soon as the value falls below 5 (4.7 shows
        // 4) and reads 0 only at the very end.
        adView.time_text.text = ((int)value).ToString();
    }

    private void HandleOnOpened()
    {
        adView.time_text.text = countdownSeconds.ToString();
        countdownTween = DOVirtual.Float(countdownSeconds, 0f, countdownSeconds, HandleCountdownUpdate);
        countdownTween.onComplete += HandleCountdownComplete;
        ButtonUtil.SetClick(adView.btn_removead, HandleRemoveAdClick, false, true);
    }
}

public class AdcomingController : UIControllerBase
{
    public AdcomingController() : base()
    {
    }
    private AdcomingPanel panel;
    private AdcomingView view;
    protected override void OnBindUI()
    {
    }
    protected override void OnUnbindUI()
    {
    }
    public override void OpenUI(object args = null)
    {
        // A second open message while a panel exists is ignored, so only one popup is shown.
        if (panel == null)
        {
            panel = new AdcomingPanel(this);
            panel.Open(args);
        }
    }
    public override void CloseUI(object args = null)
    {
        if (panel != null && !panel.isClose)
        {
            panel.Close();
        }
        // Cleared even when the panel had already closed itself, so the next open message builds a
        // new panel.
        panel = null;
    }
    public override uint GetOpenUIMsg(string uiName)
    {
        return UiOpen;
    }
    public override uint GetCloseUIMsg(string uiName)
    {
        return UiClose;
    }

    private uint UiOpen = UiMessageIds.AdcomingUI_Open;
    private uint UiClose = UiMessageIds.AdcomingUI_Close;
    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(UiOpen, OpenUI);
        MessageCenter.AddListener(UiClose, CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(UiOpen, OpenUI);
        MessageCenter.RemoveListener(UiClose, CloseUI);
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}
