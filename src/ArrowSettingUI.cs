/*
 * Drives a popup settings panel: ArrowSettingModule listens for its open and close messages and
 * keeps at most one ArrowSettingView alive, and the view fills and wires the panel each time it is
 * shown. On show, the caller's float speed becomes a slider percentage. Moving the slider turns
 * the percentage back into a speed between 1200 and 1700 and dispatches it as UpdateSpeed. Music
 * state goes through ArrowSettingModel and sound state through the "soundVolume" PlayerPrefs
 * entry. The typed player name is saved only when the panel is left through its close button.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using GartaZa;

public class ArrowSettingModule : UIControllerBase
{
    private ArrowSettingView _ui;

    protected override void OnBindUI()
    {

    }

    protected override void OnUnbindUI()
    {
    }

    /// <summary>
    /// An open request while a view already exists is ignored.
    /// </summary>
    public override void OpenUI(object args = null)
    {
        if (_ui == null)
        {
            _ui = new ArrowSettingView(this);
            _ui.Open(args);
        }
    }

    /// <summary>
    /// Clearing _ui even when the view has already closed itself lets the next open build a fresh
    /// view.
    /// </summary>
    public override void CloseUI(object args = null)
    {
        if (_ui != null && !_ui.isClose)
        {
            _ui.Close();
        }
        _ui = null;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return this.open_UI_msg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return this.close_UI_msg;
    }

    private uint open_UI_msg = UiMessageIds.ArrowSettingUI_Open;
    private uint close_UI_msg = UiMessageIds.ArrowSettingUI_Close;

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(open_UI_msg, OpenUI);
        MessageCenter.AddListener(close_UI_msg, CloseUI);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(open_UI_msg, OpenUI);
        MessageCenter.RemoveListener(close_UI_msg, CloseUI);
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}

public class ArrowSettingView : UIBase
{
    private ArrowSettingModule ctrl;
    private ArrowSettingModel model;
    private ArrowSettingsPanel ui;
    private int avatarId = -1;

    public ArrowSettingView(ArrowSettingModule _ui) : base(_ui)
    {
        uiName = "ArrowSettingUI";
        ctrl = _ui;
    }

    protected override void ConfigureUI(UIConfig layout)
    {
        layout.packageName = "ZM_Setting_07";
        layout.assetName = "com_arrow_setting";
        layout.layerType = UILayer.Popup;
        layout.isNeedOpenAnim = false;
        layout.isNeedCloseAnim = false;
        layout.isNeedUIMask = true;
    }

    /// <summary>
    /// Maps slider 0..100 linearly onto 1200..1700, so 50 gives 1200 + 0.5 * 500 = 1450. The clamps
    /// hold out-of-range slider values at the ends.
    /// </summary>
    private void Slice()
    {
        float sliderValue = Mathf.Clamp((float)ui.speed_slide.value, 0, 100f);
        float mappedSpeed = 1200f + (sliderValue / 100f) * (1700f - 1200f);
        mappedSpeed = Mathf.Clamp(mappedSpeed, 1200, 1700f);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.UpdateSpeed, mappedSpeed);
    }

    private void MusicChange()
    {
        model.MusicOn = !model.MusicOn;
        // Selected index 0 shows on and 1 shows off, the same mapping the sound button uses.
        ui.btn_music.on_off.selectedIndex = model.MusicOn ? 0 : 1;
    }

    protected override void OnOpenAnimation()
    {
        ui.show.Play();
    }

    private void GetVersionText()
    {
        ui.text_version.SetVar("count", Application.version).FlushVars();
    }

    /// <summary>
    /// Inverse of Slice: a speed of 1450 gives (1450 - 1200) * 100 / 500 = 50, and 1800 is first
    /// clamped to 1700, giving 100.
    /// </summary>
    private void SetPercent(float s)
    {
        float ss = Mathf.Clamp(s, 1200, 1700f);
        float percent = (ss - 1200) * 100 / 500;
        ui.speed_slide.value = Mathf.Clamp(percent, 0, 100);
    }

    protected override void OnInitialize()
    {
        // MusicChange and UpdateView read this model, so they depend on the lookup by name
        // returning an ArrowSettingModel.
        model = ModelCenter<ModelKey>.Instance.GetModel("ArrowSettingModel") as ArrowSettingModel;
    }

    private void Save()
    {
        string edit_text = ui.edit_name.input.text;
        // Empty or whitespace-only names are rejected with a tip, and the stored name is kept.
        if (string.IsNullOrEmpty(edit_text) || StringUtil.IsNullOrWhiteSpace(edit_text))
        {
            GameHelper.ShowTips("The input cannot be null", true);
            return;
        }
        // An unchanged name skips the write to GameData.PlayerName.
        if (edit_text.Equals(GameData.PlayerName.Value))
        {
            return;
        }
        GameData.PlayerName.Value = edit_text;
    }

    protected override void RegisterListeners()
    {
        // UpdateView also reruns whenever the HallManager gift switch changes, which refreshes
        // things like the visibility of btn_us.
        SingletonUnity<HallManager>.Instance.AddChangeGiftSwitch(UpdateView);
    }

    /// <summary>
    /// Refreshes texts and button states from current game data and binds every button, so it
    /// serves both OnShow and the gift switch listener.
    /// </summary>
    private void UpdateView()
    {
        GetVersionText();
        GetUID();
        string name = GameHelper.GetUserName();
        ui.edit_name.input.text = name;
        ButtonUtil.SetClick(ui.btn_privacy, () =>
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PrivacyUI_Open, 0);
        }, false, true);
        ButtonUtil.SetClick(ui.btn_terms, () =>
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PrivacyUI_Open, 1);
        }, false, true);
        ButtonUtil.SetClick(ui.btn_official, () =>
        {
            UrlOpener.OpenURL("http://studio-home.example/");
        }, false, true);
        ButtonUtil.SetClick(ui.btn_us, () =>
        {
            GameHelper.OpenEmail();
        }, false, true);
        ButtonUtil.SetClick(ui.btn_revive, Revive, false, true);
        ui.level_text.SetVar("lv", GameHelper.GetLevel().ToString()).FlushVars();
        ui.speed_slide.onChanged.Add(Slice);
        ui.btn_music.on_off.selectedIndex = model.MusicOn ? 0 : 1;
        // A stored volume above 0 shows on, and a missing key counts as 1, so sound shows on by
        // default.
        ui.btn_sound.on_off.selectedIndex = PlayerPrefs.GetFloat("soundVolume", 1) > 0 ? 0 : 1;
        ButtonUtil.SetClick(ui.btn_music, MusicChange, false, true);
        ButtonUtil.SetClick(ui.btn_sound, SoundChange, false, true);
        ButtonUtil.SetClick(ui.btn_close, OnClickClose, false, true);
        // The contact button is hidden when the gift switch is off.
        if (!GameHelper.IsGiftSwitch())
        {
            ui.btn_us.visible = false;
        }
        ButtonUtil.SetClick(ui.btn_restore, () =>
        {
        }, false, true);
    }

    private void SoundChange()
    {
        // Flips between 0 and 1, applies the result to AudioSettings.root.volume and persists it.
        // Any nonzero stored value, such as 0.5, becomes 0 on the next press.
        float newVolume = PlayerPrefs.GetFloat("soundVolume", 1);
        newVolume = newVolume > 0 ? 0 : 1;
        AudioSettings.root.volume = newVolume;
        PlayerPrefs.SetFloat("soundVolume", newVolume);
        ui.btn_sound.on_off.selectedIndex = newVolume > 0 ? 0 : 1;
    }

    private void Revive()
    {
        // Dispatches reset_game with false, then closes without calling Save.
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.reset_game, false);
        CtrlCloseUI();
    }

    private void GetUID()
    {
        ui.text_uid.SetVar("UID", GameHelper.GetLoginModel().Uid.ToString()).FlushVars();
    }

    protected override void OnHide()
    {
        // Paired with the false sent in OnShow, so the two dispatches bracket the time the panel
        // is visible.
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, true);
    }

    protected override void BindView()
    {
        ui = baseUI as ArrowSettingsPanel;
    }

    protected override void UnregisterListeners()
    {
        SingletonUnity<HallManager>.Instance.RemoveChangeGiftSwitch(UpdateView);
    }

    private void OnBack()
    {
        Save();
        CtrlCloseUI();
    }

    private void OnClickClose()
    {
        // Plays the hide transition first, and OnBack saves and closes only after it finishes.
        ui.hide.Play(new ActionCallback(OnBack));
    }

    protected override void OnShow(object parameter)
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, false);
        avatarId = GameData.PlayerAvatarId.Value;
        // The open args must be a boxed float, because the unboxing cast throws for null or for
        // any other type, such as a boxed int.
        SetPercent((float)parameter);
        UpdateView();
    }
}
