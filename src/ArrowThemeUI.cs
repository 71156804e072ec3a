/*
 * ArrowThemeModule opens one theme popup per open message. It queues the args of an open that
 * arrives while the popup is up and replays them 0.2 seconds after the next close. ArrowThemeView
 * shows three mutually exclusive theme buttons tied to GameData.ArrowTheme and a two-state switch
 * tied to GameData.ArrowDarkTheme. Each change writes GameData first, then refreshes the buttons,
 * then dispatches ThemeChange with a null payload, so the new value reaches listeners only through
 * GameData.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ArrowThemeModule : UIControllerBase
{
    private ArrowThemeView _ui;

    public override void OpenUI(object args = null)
    {
        if (_ui == null)
        {
            _ui = new ArrowThemeView(this);
            _ui.Open(args);
        }
        else if (pendingArgs == null)
        {
            // Only the first deferred open is kept, and later ones are dropped until ReopenPending
            // clears it.
            pendingArgs = args;
        }
    }

    public override void CloseUI(object args = null)
    {
        if (_ui != null && !_ui.isClose)
        {
            _ui.Close();
        }
        _ui = null;

        if (pendingArgs != null)
        {
            // Replays the deferred open after 0.2 seconds, when _ui is normally null, so a new
            // view is built.
            DOVirtual.DelayedCall(0.2f, ReopenPending);
        }
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return this.open_UI_msg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return close_UI_msg;
    }

    /// <summary>
    /// Null means no deferred open, so an open with null args while the view is up is not
    /// remembered.
    /// </summary>
    private object pendingArgs = null;

    private uint open_UI_msg = UiMessageIds.ArrowThemeUI_Open;
    private uint close_UI_msg = UiMessageIds.ArrowThemeUI_Close;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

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

    private void ReopenPending()
    {
        OpenUI(pendingArgs);
        pendingArgs = null;
    }
}

public class ArrowThemeView : UIBase
{
    private ArrowThemeModule ctrl;
    private ThemePanel ui;
    

    public ArrowThemeView(ArrowThemeModule _ui) : base(_ui)
    {
        uiName = "ArrowThemeUI";
        ctrl = _ui;
    }

    protected override void ConfigureUI(UIConfig layout)
    {
        layout.packageName = "Arrow_Theme";
        layout.assetName = "com_theme";
        layout.layerType = UILayer.Popup;
        layout.isNeedOpenAnim = true;
        layout.isNeedCloseAnim = true;
        layout.isNeedUIMask = true;
    }

    protected override void OnHide()
    {
        // Sent when the panel hides, paired with the false sent in OnShow.
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, true);
    }
    /// <summary>
    /// For themes 0, 1 and 2, the matching button is disabled and shows state 0, while the other
    /// two stay enabled with state 1. For example, theme 1 disables btn_worm. Any other value
    /// leaves the buttons as they were.
    /// </summary>
    private void UpdataUI()
    {
        switch (GameData.ArrowTheme.Value)
        {
            case 0:
                ui.btn_dark.enabled = false;
                ui.btn_worm.enabled = true;
                ui.btn_colours.enabled = true;

                ui.btn_dark.state.selectedIndex = 0;
                ui.btn_worm.state.selectedIndex = 1;
                ui.btn_colours.state.selectedIndex = 1;
                break;
            case 1:
                ui.btn_dark.enabled = true;
                ui.btn_worm.enabled = false;
                ui.btn_colours.enabled = true;

                ui.btn_dark.state.selectedIndex = 1;
                ui.btn_worm.state.selectedIndex = 0;
                ui.btn_colours.state.selectedIndex = 1;
                break;
            case 2:
                ui.btn_dark.enabled = true;
                ui.btn_worm.enabled = true;
                ui.btn_colours.enabled = false;

                ui.btn_dark.state.selectedIndex = 1;
                ui.btn_worm.state.selectedIndex = 1;
                ui.btn_colours.state.selectedIndex = 0;
                break;
            default:
                break;
        }
    }

    protected override void OnShow(object parameter)
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, false);
        var theme_state = GameData.ArrowDarkTheme.Value;
        // The stored value is used directly as the state index, so it is expected to be 0 or 1,
        // the only values OnClickSwitch writes.
        ui.btn_switch.state.selectedIndex = theme_state;
        UpdataUI();
        ButtonUtil.SetClick(ui.btn_dark, OnClickDark, false, true);
        ButtonUtil.SetClick(ui.btn_worm, OnClickWorm, false, true);
        ButtonUtil.SetClick(ui.btn_colours, OnClickColour, false, true);
        ButtonUtil.SetClick(ui.btn_switch, OnClickSwitch, false, true);
        ButtonUtil.SetClick(ui.btn_close, OnClickClose, false, true);
    }

    private void OnClickClose()
    {
        CtrlCloseUI();
    }

    private void OnClickColour()
    {
        ChangeTheme(2);
    }

    private void OnClickDark()
    {
        ChangeTheme(0);
    }

    private void OnClickWorm()
    {
        ChangeTheme(1);
    }

    protected override void BindView()
    {
        ui = baseUI as ThemePanel;
    }

    private void OnClickSwitch()
    {
        // Toggles between 0 and 1, and any stored value other than 0 becomes 0.
        if (GameData.ArrowDarkTheme.Value == 0)
        {
            GameData.ArrowDarkTheme.Value = 1;
        }
        else
        {
            GameData.ArrowDarkTheme.Value = 0;
        }

        var theme_state = GameData.ArrowDarkTheme.Value;
        ui.btn_switch.state.selectedIndex = theme_state;

        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ThemeChange, null);
    }

    protected override void RegisterListeners()
    {
    }

    /// <summary>
    /// Writes the theme before refreshing and dispatching, so both the buttons and ThemeChange
    /// listeners see the new value.
    /// </summary>
    private void ChangeTheme(int theme)
    {
        GameData.ArrowTheme.Value = theme;
        UpdataUI();
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ThemeChange, null);
    }

    protected override void UnregisterListeners()
    {
    }

    protected override void OnInitialize()
    {
    }
}
