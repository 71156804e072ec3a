/*
 * Four screens share one controller and view pattern: a confirm panel, a settings menu, a network
 * loading overlay and a network error tip. Each controller listens on MessageCenter for its own
 * open and close message ids, creates its view on open and drops the reference on close. Each view
 * sets its package, asset, layer and flags in ConfigureUI, casts baseUI to its window type in
 * BindView, and fills widgets in OnShow. MenuModel keeps no audio state of its own. The service
 * classes expose themselves through a static Instance between OnBindUI and OnUnbindUI.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Debug = UnityEngine.Debug;

/// <summary>
/// OpenUI builds the panel only while no panel is held. A second open message while it is showing
/// is ignored, and its args are not applied.
/// </summary>
public class MakeupConfirmUIManager : UIControllerBase {
    private MakeupConfirmPanel panel;
    private GoldShopView goldShopView;

    protected override void OnBindUI() {

    }

    protected override void OnUnbindUI() {

    }

    public override void OpenUI(object args = null) {
        if (panel == null) {
            panel = new MakeupConfirmPanel(this);
            panel.Open(args);
        }
    }

    /// <summary>
    /// The panel's Close runs only if the panel has not already closed itself. The field is cleared
    /// either way, so the next open builds a fresh panel.
    /// </summary>
    public override void CloseUI(object args = null) {
        if (panel != null && !panel.isClose) {
            panel.Close();
        }
        panel = null;
    }

    /// <summary>
    /// uiName is ignored, so every name maps to the same id.
    /// </summary>
    public override uint GetOpenUIMsg(string uiName) {
        return openMsg;
    }

    public override uint GetCloseUIMsg(string uiName) {
        return closeMsg;
    }

    /// <summary>
    /// C# runs field initialisers before the base constructor, so these ids are already set even if
    /// the base class calls RegisterEvents during construction.
    /// </summary>
    private uint openMsg = UiMessageIds.MakeupConfirmUI_Open;
    private uint closeMsg = UiMessageIds.MakeupConfirmUI_Close;
    /// <summary>
    /// UnregisterEvents must remove these same method groups with the same ids. If it doesn't,
    /// MessageCenter keeps the controller's handlers attached.
    /// </summary>
    protected override void RegisterEvents() {
        MessageCenter.AddListener(openMsg, OpenUI);
        MessageCenter.AddListener(closeMsg, CloseUI);
    }

    protected override void UnregisterEvents() {
        MessageCenter.RemoveListener(openMsg, OpenUI);
        MessageCenter.RemoveListener(closeMsg, CloseUI);
    }

    protected override void OnRefreshViewData() {

    }

    protected override void OnReleaseViewData() {

    }
}
/// <summary>
/// Instance is set in OnBindUI and cleared in OnUnbindUI. Outside that window callers see null and
/// must check for it.
/// </summary>
public class MakeupConfirmService : ModuleBase {
    public static MakeupConfirmService Instance { get; private set; }
    private MenuModel model;

    protected override void OnBindUI() {
        Instance = this;
    }

    protected override void OnUnbindUI() {
        Instance = null;
    }

    protected override void RegisterEvents() {

    }

    protected override void UnregisterEvents() {

    }

    protected override void OnRefreshViewData() {

    }

    protected override void OnReleaseViewData() {

    }
}
public class MenuModel : ModelBase {
    public String LangIdKey = "LangIdKey";

    /// <summary>
    /// Holds no state of its own. It reads and writes the AudioManager flag directly, so OnDisposeModel
    /// has nothing to persist for audio.
    /// </summary>
    public bool MusicEnabled {
        get { return GartaZa.SingletonUnity<GartaZa.AudioManager>.Instance.MusicOn; }
        set { GartaZa.SingletonUnity<GartaZa.AudioManager>.Instance.MusicOn = value; }
    }

    /// <summary>
    /// Works like MusicEnabled: a direct pass-through to AudioManager.SoundOn, so a read right
    /// after a write returns what AudioManager now holds.
    /// </summary>
    public bool SoundEnabled {
        get { return GartaZa.SingletonUnity<GartaZa.AudioManager>.Instance.SoundOn; }
        set { GartaZa.SingletonUnity<GartaZa.AudioManager>.Instance.SoundOn = value; }
    }


    /// <summary>
    /// The four lifecycle hooks are empty. The only field is LangIdKey, and the audio flags live in
    /// AudioManager.
    /// </summary>
    protected override void OnLoadModel() {

    }

    protected override void OnUnloadModel() {

    }

    protected override void OnInitModel() {

    }

    protected override void OnDisposeModel() {

    }
}
/// <summary>
/// This is the settings popup. OnInitialize fetches the model and BindView casts the window. Both
/// must be set before OnShow, because RefreshView, RefreshAudioButtons and the toggles dereference
/// model and window.
/// </summary>
public class MenuView : UIBase {
    private MenuUIManager controller;
    int avatarId = -1;
    private MenuModel model;
    private SettingsWindow window;

    /// <summary>
    /// After the base handling, only the version and UID texts are rebuilt. The name, coin text and
    /// toggle states keep what RefreshView last set.
    /// </summary>
    public override void OnSwitchLanguage() {
        base.OnSwitchLanguage();
        RefreshVersion();
        RefreshUid();
    }

    private void CloseSelf() {
        CtrlCloseUI();
    }

    private int stateValue;

    /// <summary>
    /// Keeps the manager under its concrete type and fixes uiName to "MenuUI".
    /// </summary>
    public MenuView(MenuUIManager manager) : base(manager) {
        uiName = "MenuUI";
        controller = manager;
    }



    /// <summary>
    /// Writes the inverted flag through the model, which goes straight to AudioManager. It then
    /// re-reads both flags to redraw the toggles.
    /// </summary>
    private void ToggleSound() {
        model.SoundEnabled = !model.SoundEnabled;
        RefreshAudioButtons();
    }


    /// <summary>
    /// args, when present, must be a boxed int. Any other type makes the unboxing cast throw
    /// InvalidCastException. The int is the isHall page index, so OpenUI(1) selects page 1.
    /// </summary>
    protected override void OnShow(object args) {
        if (args != null) {
            int hallState = (int)args;
            window.isHall.selectedIndex = hallState;
        }

        // Screen coordinates start at the bottom, so height minus safeArea.yMax is the top inset.
        // For example, height 2436 and yMax 2358 shift com_gold.y by 78.
        if (Screen.height - Screen.safeArea.yMax != 0) {
            window.com_gold.y = window.com_gold.y + Screen.height - Screen.safeArea.yMax;
        }
        // Page 1 is used when the gift switch is on, page 0 when it is off.
        window.gift_switch.selectedIndex = GameHelper.IsGiftSwitch() ? 1 : 0;
        stateValue = 8;
        avatarId = GameData.PlayerAvatarId.Value;
        RefreshView();
    }

    /// <summary>
    /// The close message goes out first. CtrlCloseUI runs from a 0.5 second timer, so this view
    /// closes later rather than inside the click.
    /// </summary>
    private void OnBackClicked() {
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.MenuUI_Close, true);
        TimerHub.SimpleTimer.AddTimer(0.5f, CloseSelf);
    }

    /// <summary>
    /// A gift-switch change re-runs the whole RefreshView. The avatar listener is keyed by the
    /// preference name string. UnregisterListeners removes both with the same keys and method
    /// references.
    /// </summary>
    protected override void RegisterListeners() {
        GartaZa.SingletonUnity<GartaZa.HallManager>.Instance.AddChangeGiftSwitch(RefreshView);
        EventDispatcher<PrefEventGroup<int>, string, EventArg<int>>.Instance.AddListener("Preferences_playerAvatarId", OnAvatarChanged);
    }

    /// <summary>
    /// With no arg the stored avatar id is used. With an arg, the event's newValue replaces it.
    /// </summary>
    private void OnAvatarChanged(object arg = null) {
        int newAvatarId = GameData.PlayerAvatarId.Value;
        if (arg != null) {
            newAvatarId = ConvertExtensions.As<EventArg<int>>(arg, null, null, null).newValue;
        }

        ChatAvatarButton head = window.btn_head.head as ChatAvatarButton;
        // Skips the update when the head is not a ChatAvatarButton. RefreshView instead passes a null
        // loader through with ?.
        if (head != null) {
            GameHelper.SetSelfAvatar(head.load_avatar, newAvatarId);
        }
    }

    /// <summary>
    /// The UID goes into the text's "UID" template variable. FlushVars is what applies the
    /// substitution.
    /// </summary>
    private void RefreshUid() {
        window.text_uid.SetVar("UID", GameHelper.GetLoginModel().Uid.ToString()).FlushVars();
    }

    protected override void OnOpenAnimation() {
        GameUtils.FadeIn(window, 0.3f);
    }

    /// <summary>
    /// ExitGame is dispatched before the view closes. The VIP and gift-switch checks only decide
    /// whether the save flag is logged, and have no other effect.
    /// </summary>
    private void OnBackHomeClicked() {
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ExitGame, null);
        if (!GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.RemoveInterstitialAd, 0, null, null))) {
            if (GameHelper.IsGiftSwitch()) {
                Debug.Log($"[back hall] SaveData.GetSaveObject().is_get_removead=========={SaveManager.GetSaveObject().is_get_removead} ");
            }
        }
        CtrlCloseUI();
    }

    private void ToggleMusic() {
        model.MusicEnabled = !model.MusicEnabled;
        RefreshAudioButtons();
    }

    protected override void BindView() {
        window = baseUI as SettingsWindow;
    }

    /// <summary>
    /// The menu is a popup layer with a mask. The open and close animation flags are false, yet
    /// OnOpenAnimation and OnHide still fade the window over 0.3 seconds.
    /// </summary>
    protected override void ConfigureUI(UIConfig config) {
        config.packageName = "ZM_Setting_07";
        config.assetName = "com_setting";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    /// <summary>
    /// The model is looked up by the string key "MenuModel". The as cast yields null if the entry
    /// is not a MenuModel, and the audio code would then throw on use.
    /// </summary>
    protected override void OnInitialize() {
        model = ModelCenter<ModelKey>.Instance.GetModel("MenuModel") as MenuModel;
    }

    protected override void UnregisterListeners() {
        GartaZa.SingletonUnity<GartaZa.HallManager>.Instance.RemoveChangeGiftSwitch(RefreshView);
        EventDispatcher<PrefEventGroup<int>, string, EventArg<int>>.Instance.RemoveListener("Preferences_playerAvatarId", OnAvatarChanged);
    }

    /// <summary>
    /// Input that is null, empty or only whitespace shows the "empty_input" tip and saves nothing.
    /// A name equal to the stored one returns with no tip. Otherwise the "save_name" tip shows and
    /// the name is written, so "  " is rejected and the current name is silently ignored.
    /// </summary>
    private void OnSaveNameClicked() {
        string intent = window.edit_name.input.text;
        if (string.IsNullOrEmpty(intent) || StringUtil.IsNullOrWhiteSpace(intent)) {
            GameHelper.ShowTips("empty_input", true);
            return;
        }

        if (intent.Equals(GameData.PlayerName.Value)) {
            return;
        }

        GameHelper.ShowTips("save_name", true);
        GameData.PlayerName.Value = intent;
    }

    protected override void OnHide() {
        GameUtils.FadeOut(window, 0.3f);
    }

    /// <summary>
    /// Page 1 means on and page 0 means off, for both music and sound.
    /// </summary>
    private void RefreshAudioButtons() {
        window.btn_music.on_off.selectedIndex = model.MusicEnabled ? 1 : 0;
        window.btn_sound.on_off.selectedIndex = model.SoundEnabled ? 1 : 0;
    }

    /// <summary>
    /// This method both fills data and binds every click handler. It runs on each OnShow and on
    /// each gift-switch change, so the handlers are set again each time. The N0 format groups
    /// digits by the current culture, so 1234567 becomes "1,234,567" in English cultures.
    /// </summary>
    private void RefreshView() {
        window.com_gold.GetChild("text_gold").text = string.Format("{0:N0}", GameData.Coin.Value);
        string userName = GameHelper.GetUserName();
        window.edit_name.input.text = userName;
        ButtonUtil.SetClick(window.edit_name.btn_amend, OnSaveNameClicked);
        int playerAvatarId = GameData.PlayerAvatarId.Value;
        // If btn_head.head is not a ChatAvatarButton, SetSelfAvatar receives null here rather than
        // being skipped.
        GameHelper.SetSelfAvatar((window.btn_head.head as ChatAvatarButton)?.load_avatar, playerAvatarId);
        // The avatar button opens the person view; the new avatar arrives later through the
        // preference listener.
        ButtonUtil.SetClick(window.btn_head, () => {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PersonViewUI_Open, null);
        });
        ButtonUtil.SetClick(window.btn_back, OnBackClicked);
        ButtonUtil.SetClick(window.btn_music, ToggleMusic);
        ButtonUtil.SetClick(window.btn_sound, ToggleSound);
        // Each link button's menus page picks its appearance: privacy uses 0, terms 1 and official
        // 3.
        window.btn_privacy.menus.selectedIndex = 0;
        window.btn_terms.menus.selectedIndex = 1;
        window.btn_official.menus.selectedIndex = 3;
        // Privacy and terms open the same PrivacyUI_Open screen, told apart by the arg 0 or 1.
        ButtonUtil.SetClick(window.btn_privacy, () => {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PrivacyUI_Open, 0);
        });
        ButtonUtil.SetClick(window.btn_terms, () => {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PrivacyUI_Open, 1);
        });
        ButtonUtil.SetClick(window.btn_official, () => {
            UrlOpener.OpenURL("https://official-site.example/");
        });
        ButtonUtil.SetClick(window.btn_us, () => {
            GameHelper.OpenEmail();
        });
        ButtonUtil.SetClick(window.btn_restore, () => {
            GartaZa.IAPPayManager.Instance.OnRestoreButtonClicked();
        });
        ButtonUtil.SetClick(window.btn_language, () => {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.LanguageViewUI_Open, null);
        });
        RefreshUid();
        RefreshVersion();
        RefreshAudioButtons();
        ButtonUtil.SetClick(window.btn_back_home, OnBackHomeClicked);
    }

    /// <summary>
    /// The application version is written into the "count" template variable and applied by
    /// FlushVars.
    /// </summary>
    private void RefreshVersion() {
        window.text_version.SetVar("count", Application.version.ToString()).FlushVars();
    }
}
/// <summary>
/// The controller follows the same pattern as the confirm panel: a repeat open while the view
/// exists is ignored, and close always drops the reference.
/// </summary>
public class MenuUIManager : UIControllerBase {
    private MenuView view;
    private MenuModel model;

    public override void OpenUI(object args = null) {
        if (view == null) {
            view = new MenuView(this);
            view.Open(args);
        }
    }

    public override void CloseUI(object args = null) {
        if (view != null && !view.isClose) {
            view.Close();
        }
        view = null;
    }

    public override uint GetOpenUIMsg(string uiName) {
        return openMsg;
    }

    public override uint GetCloseUIMsg(string uiName) {
        return closeMsg;
    }

    private uint openMsg = UiMessageIds.MenuUI_Open;
    private uint closeMsg = UiMessageIds.MenuUI_Close;
    protected override void RegisterEvents() {
        MessageCenter.AddListener(openMsg, OpenUI);
        MessageCenter.AddListener(closeMsg, CloseUI);
    }

    protected override void UnregisterEvents() {
        MessageCenter.RemoveListener(openMsg, OpenUI);
        MessageCenter.RemoveListener(closeMsg, CloseUI);
    }

    protected override void OnBindUI() {

    }

    protected override void OnUnbindUI() {

    }

    protected override void OnRefreshViewData() {

    }

    protected override void OnReleaseViewData() {

    }
}
/// <summary>
/// Instance is set in OnBindUI and cleared in OnUnbindUI. It is null outside that span.
/// </summary>
public class MenuPrivateService : ModuleBase {
    public static MenuPrivateService Instance { get; private set; }
    private NetLoadingModel model;

    protected override void OnUnbindUI() {
        Instance = null;
    }

    protected override void OnBindUI() {
        Instance = this;
    }
}
public class NetLoadingModel : ModelBase {
    protected override void OnLoadModel() {

    }

    protected override void OnUnloadModel() {

    }
}
/// <summary>
/// This loading overlay sits on the Loading layer with a mask. Each show, whether the first open or
/// a repeat through Display, reloads the game icon.
/// </summary>
public class NetLoadingView : UIBase {
    private NetLoadingUIManager controller;
    private NetLoadingModel model;
    private NetIdleView window;

    protected override void OnInitialize() {

    }

    protected override void ConfigureUI(UIConfig config) {
        config.packageName = "ZM_NetIdle_22";
        config.assetName = "com_Netidle";
        config.layerType = UILayer.Loading;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    protected override void RegisterListeners() {

    }

    public NetLoadingView(NetLoadingUIManager manager) : base(manager) {
        uiName = "NetLoadingUI";
        controller = manager;
    }

    protected override void BindView() {
        window = baseUI as NetIdleView;
    }

    protected override void OnShow(object args) {
        LoadGameIcon();
    }

    protected override void UnregisterListeners() {

    }

    protected override void OnOpenAnimation() {
        GameUtils.FadeIn(window, 0.3f);
    }

    // A repeat open shows the view again with the new args.
    public void Display(object args) {
        OnShow(args);
    }

    /// <summary>
    /// Loads the "icon512" sprite from "Atlas.Game" and wraps it in an ImageLoadResult. Each call
    /// replaces the loader's texture.
    /// </summary>
    private void LoadGameIcon() {
        window.com_net_loading.loader_gameicon.texture = new ImageLoadResult(SingletonBase<AssetLoader>.Instance.LoadSprite("Atlas.Game", "icon512", true));
    }

    protected override void OnHide() {
        GameUtils.FadeOut(window, 0.3f);
    }
}
public class NetLoadingUIManager : UIControllerBase {
    private NetLoadingView view;
    private NetLoadingModel model;
    private uint openMsg = UiMessageIds.NetLoadingUI_Open;
    private uint closeMsg = UiMessageIds.NetLoadingUI_Close;

    protected override void OnBindUI() {

    }

    protected override void OnUnbindUI() {

    }

    /// <summary>
    /// Unlike the other controllers, an open while the view exists is not ignored. It re-runs
    /// OnShow through Display with the new args.
    /// </summary>
    public override void OpenUI(object args = null) {
        if (view == null) {
            view = new NetLoadingView(this);
            view.Open(args);
        } else {
            view.Display(args);
        }
    }

    /// <summary>
    /// Clearing view means a later open builds a new NetLoadingView instead of calling Display.
    /// </summary>
    public override void CloseUI(object args = null) {
        if (view != null && !view.isClose) {
            view.Close();
        }
        view = null;
    }


    public override uint GetOpenUIMsg(string uiName) {
        return openMsg;
    }

    public override uint GetCloseUIMsg(string uiName) {
        return closeMsg;
    }

    protected override void RegisterEvents() {
        MessageCenter.AddListener(openMsg, OpenUI);
        MessageCenter.AddListener(closeMsg, CloseUI);
    }

    protected override void UnregisterEvents() {
        MessageCenter.RemoveListener(openMsg, OpenUI);
        MessageCenter.RemoveListener(closeMsg, CloseUI);
    }
}
/// <summary>
/// Instance is set in OnBindUI and cleared in OnUnbindUI, so it is null while the module is
/// unbound.
/// </summary>
public class NetLoadingService : ModuleBase {
    public static NetLoadingService Instance { get; private set; }
    private NetworkErrorModel model;

    protected override void OnUnbindUI() {
        Instance = null;
    }

    protected override void OnBindUI() {
        Instance = this;
    }
}
public class NetworkErrorModel : ModelBase {

    protected override void OnLoadModel() {

    }

    protected override void OnUnloadModel() {

    }
}
/// <summary>
/// On show, a 10 second DOTween delayed call is started that switches the state page to 1. OnHide
/// kills it so the error state cannot appear after the tip is hidden.
/// </summary>
public class NetworkErrorTipsView : UIBase {
    private NetworkErrorTipsUIManager controller;
    private NetworkErrorModel model;
    private NetworkErrorTipsWindow window;
    private Tween delayTween;

    /// <summary>
    /// DOVirtual.DelayedCall invokes ShowErrorState once, 10 seconds after the call.
    /// </summary>
    private void StartDelay() {
        delayTween = DOVirtual.DelayedCall(10, ShowErrorState);
    }

    protected override void UnregisterListeners() {

    }

    protected override void OnShow(object args) {
        StartDelay();
    }

    protected override void BindView() {
        window = baseUI as NetworkErrorTipsWindow;
    }

    protected override void OnInitialize() {

    }

    private void ShowErrorState() {
        window.state.selectedIndex = 1;
    }

    /// <summary>
    /// Kill(false) stops the tween without completing it, so ShowErrorState does not fire. Passing
    /// true would complete the tween and run the callback.
    /// </summary>
    protected override void OnHide() {
        delayTween.Kill(false);
        delayTween = null;
    }

    protected override void RegisterListeners() {

    }

    /// <summary>
    /// The tip is a popup with no mask, and OnOpenAnimation is empty, so it appears without a fade
    /// and does not block input.
    /// </summary>
    protected override void ConfigureUI(UIConfig config) {
        config.packageName = "ZM_Toast_23";
        config.assetName = "com_net_tips";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = false;
    }

    public NetworkErrorTipsView(NetworkErrorTipsUIManager manager) : base(manager) {
        uiName = "NetworkErrorTipsUI";
        controller = manager;
    }

    protected override void OnOpenAnimation() {

    }
}
/// <summary>
/// A repeat open while the tip is showing is ignored. The 10 second timer keeps running from the
/// first show and is not restarted.
/// </summary>
public class NetworkErrorTipsUIManager : UIControllerBase {
    private NetworkErrorTipsView view;
    private NetworkErrorModel model;
    private uint openMsg = UiMessageIds.NetworkErrorTipsUI_Open;
    private uint closeMsg = UiMessageIds.NetworkErrorTipsUI_Close;

    protected override void OnBindUI() {

    }

    protected override void OnUnbindUI() {

    }

    public override void OpenUI(object args = null) {
        if (view == null) {
            view = new NetworkErrorTipsView(this);
            view.Open(args);
        }
    }

    public override void CloseUI(object args = null) {
        if (view != null && !view.isClose) {
            view.Close();
        }
        view = null;
    }


    public override uint GetOpenUIMsg(string uiName) {
        return openMsg;
    }

    public override uint GetCloseUIMsg(string uiName) {
        return closeMsg;
    }

    protected override void RegisterEvents() {
        MessageCenter.AddListener(openMsg, OpenUI);
        MessageCenter.AddListener(closeMsg, CloseUI);
    }

    protected override void UnregisterEvents() {
        MessageCenter.RemoveListener(openMsg, OpenUI);
        MessageCenter.RemoveListener(closeMsg, CloseUI);
    }

    protected override void OnRefreshViewData() {

    }

    protected override void OnReleaseViewData() {

    }
}
/// <summary>
/// Instance is set in OnBindUI and cleared in OnUnbindUI. Callers must expect null outside that
/// span.
/// </summary>
public class NetworkErrorService : ModuleBase {
    public static NetworkErrorService Instance { get; private set; }
    private NetworkErrorModelBase model;

    protected override void OnUnbindUI() {
        Instance = null;
    }

    protected override void OnBindUI() {
        Instance = this;
    }
}
public class NetworkErrorModelBase : ModelBase {

    protected override void OnLoadModel() {

    }

    protected override void OnUnloadModel() {

    }
}
