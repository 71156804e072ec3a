/*
 * Shows the game-opening overlay on the highest layer and dismisses it by dispatching
 * OpenGameUI_Close on a timer. OnShow takes one of two paths from GameHelper.IsGiftSwitch. With
 * the switch on, it fills the level-limit tip, plays the tip transition and closes 0.2 s after
 * that ends. Otherwise it schedules reset_game at 0.7 s, shows the level text, closes at 1.5 s and
 * plays an opening sound when sound is on.
 */
using GartaZa;
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;

public class OpenGamePanel : UIBase
{
    private OpenGameController _controller;
    private OpenBgModel _model;
    private OpenStageView _view;
    private Action _fxRelease;

    public OpenGamePanel(OpenGameController controller) : base(controller)
    {
        uiName = "OpenGameUI";
        _controller = controller;
    }

    #region 生命周期函数

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_Game_04";
        config.assetName = "com_open";
        config.layerType = UILayer.Highest;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = false;
    }

    protected override void BindView()
    {
        _view = baseUI as OpenStageView;
    }

    protected override void RegisterListeners()
    {
    }

    protected override void UnregisterListeners()
    {
    }

    protected override void OnHide()
    {
    }

    protected override void OnShow(object args)
    {
        // The state controller follows the same switch, 1 for on and 0 for off, so the view
        // matches the branch taken below.
        _view.state.selectedIndex = GameHelper.IsGiftSwitch() ? 1 : 0;
        if (GameHelper.IsGiftSwitch())
        {
            RefreshLevelLimitTips();
            ((OpenTipsPanel)_view.com_tips).t0.Play(() =>
            {
                // The final true makes the delay ignore Time.timeScale; the early return below
                // skips the reset_game path.
                DOVirtual.DelayedCall(0.2f, () => EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.OpenGameUI_Close, null), true);
            });
            return;
        }
        // reset_game receives the same args that were passed to OnShow.
        DOVirtual.DelayedCall(0.7f, () => EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.reset_game, args), true);
        ShowLevelText();
        if (SingletonUnity<AudioManager>.Instance.SoundOn)
        {
            SingletonUnity<AudioManager>.Instance.PlayDynamicEffect("game_open", 0f, false, true);
        }
    }

    #endregion

    private void ShowLevelText()
    {
        // Level text appears only when gameType is 0; every other type gets an empty string.
        string levelText = GameHelper.gameType == 0 ? Localization.GetContentParams("need_lv_text", new object[] { GameHelper.GetLevel() }) : "";
        _view.text_level.text = levelText;
        DOVirtual.DelayedCall(1.5f, () => EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.OpenGameUI_Close, null), true);
    }

    private void RefreshLevelLimitTips()
    {
        try
        {
            if (GameData.MakeupTaskHistory != null)
            {
                // Only the last order in the history drives the tip; a null or empty list leaves
                // the label as it was.
                List<ExchangeOrder> orders = GameData.MakeupTaskHistory?.Value;
                if (orders != null && orders.Any())
                {
                    MakeupConfig config = MakeupLookup.GetData(orders.Last().tableId);
                    if (config != null)
                    {
                        TextLabel label = ((OpenTipsPanel)_view.com_tips).text_level_limit;
                        if (label != null)
                        {
                            // Levels still needed is levels_need minus the current level, floored
                            // at 1. For example, levels_need 10 at level 7 shows 3, and at level
                            // 12 the result -2 shows as 1.
                            int needLevels = config.levels_need - GameHelper.GetLevel();
                            if (needLevels <= 0)
                            {
                                needLevels = 1;
                            }
                            label.SetVar("x", needLevels.ToString()).FlushVars();
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Logged and rethrown, so a failure still aborts OnShow before the tips animation
            // starts.
            Console.WriteLine(e);
            throw;
        }
    }
}
