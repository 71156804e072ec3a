/*
 * Shows a popup that unlocks one of three features for coins, chosen by the int passed to OnShow:
 * 1 reads UnlockSecret, 2 reads UnlockLive and 3 reads UnlockAIAssistant from common config. Init
 * fills the price texts and wires the coin, subscribe and play buttons for that type. A coin click
 * either opens the buy-gold popup when the balance is short, or clears the matching unlock flag,
 * deducts the price and dispatches refresh, tips and tracking. In both cases the popup then closes
 * itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SecretUnlockPanel : UIBase
{
    #region 字段
    private SecretUnlockController ctrl;
    private SecretDetailPage model;
    private UnlockView view;
    /// <summary>
    /// Selects what Init configures. It stays 1 unless OnShow receives a non-null int, and a value
    /// outside 1 to 3 wires no coin button.
    /// </summary>
    private int type = 1;
    #endregion

    #region 构造
    public SecretUnlockPanel(SecretUnlockController controller) : base(controller)
    {
        uiName = "SecretUnlockUI";
        ctrl = controller;
    }
    #endregion

    #region 重写

    protected override void ConfigureUI(UIConfig model_data)
    {
        model_data.packageName = "LG_Unlock";
        model_data.assetName = "com_unlockView";
        model_data.layerType = UILayer.Popup;
        model_data.isNeedOpenAnim = false;
        model_data.isNeedCloseAnim = false;
        model_data.isNeedUIMask = true;
    }

    void Init()
    {
        ButtonUtil.SetClick(view.btn_close, CtrlCloseUI);
        // Only type 1 sends a tracking event as soon as the popup is shown.
        if (type == 1)
        {
            TrackingService.SendEvent(GameEvents2.SecretAlbums, GameEvents2.ShopEvents.secret_unlock, 1);
            // UnlockSecret is read as a pair: element 0 is the coin price and element 1 the level
            // shown in text_level. With [200, 5], both texts and the button title show 200 and 5.
            // A Get101 of 150 then opens the buy-gold popup instead of unlocking.
            var t = new
            {
                unlockData = ConfigManager.GetCommonConf().UnlockSecret
            };
            view.text_coin.SetVar("coin", t.unlockData[0].ToString()).FlushVars();
            view.text_level.SetVar("lv", t.unlockData[1].ToString()).FlushVars();
            view.btn_gold.title = t.unlockData[0].ToString();
            ButtonUtil.SetClick(view.btn_gold, () =>
            {
                // The closure holds t, so the price checked is the one read when Init ran, not a
                // fresh config read.
                if (GameHelper.Get101() < t.unlockData[0])
                {
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.BuygoldUI_Open, true);
                }
                else
                {
                    // The flag and the coins change before the refresh messages go out, so
                    // listeners of Gold_refresh and Update101 see the new balance.
                    GameData.IsUnlockSecret.Value = 0;
                    GameData.Coin.Value -= t.unlockData[0];
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update101, null);
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.UnlockTipsUI_Open, 1);
                    TrackingService.SendEvent(GameEvents2.SecretAlbums, GameEvents2.ShopEvents.secret_coin, 1);

                    GameHelper.ShowTips("unlock_secret", true);
                }
                // Runs on both branches, so the popup also closes when the buy-gold popup is
                // opened instead.
                CtrlCloseUI();
            });
        }
        else if (type == 2)
        {
            // Same pair layout as type 1, read from UnlockLive, but nothing is tracked on show.
            var t = new
            {
                unlockData = ConfigManager.GetCommonConf().UnlockLive
            };
            view.text_coin.SetVar("coin", t.unlockData[0].ToString()).FlushVars();
            view.text_level.SetVar("lv", t.unlockData[1].ToString()).FlushVars();
            view.btn_gold.title = t.unlockData[0].ToString();
            ButtonUtil.SetClick(view.btn_gold, () =>
            {
                if (GameHelper.Get101() < t.unlockData[0])
                {
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.BuygoldUI_Open, true);
                }
                else
                {
                    GameData.IsUnlockLive.Value = 0;
                    GameData.Coin.Value -= t.unlockData[0];
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update101, null);
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.UnlockTipsUI_Open, 2);
                    TrackingService.SendEvent(GameEvents2.Live, GameEvents2.ShopEvents.live_coin, 1);
                    GameHelper.ShowTips("unlock_live", true);
                }
                CtrlCloseUI();
            });
        }
        else if (type == 3)
        {
            // UnlockAIAssistant is used as one number rather than a pair, so the level text is
            // left unfilled.
            var t = new
            {
                unlockData = ConfigManager.GetCommonConf().UnlockAIAssistant
            };
            // Only this branch sets the view's type index; types 1 and 2 leave it at whatever the
            // view starts with.
            view.type.selectedIndex = 1;
            view.text_coin.SetVar("coin", t.unlockData.ToString()).FlushVars();
            view.btn_gold.title = t.unlockData.ToString();
            ButtonUtil.SetClick(view.btn_gold, () =>
            {
                // With a price of 300 and Get101 returning 300, the check passes and all 300 coins
                // are taken.
                if (GameHelper.Get101() < t.unlockData)
                {
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.BuygoldUI_Open, true);
                }
                else
                {
                    GameData.IsUnlockChat.Value = 0;
                    GameData.Coin.Value -= t.unlockData;
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update101, null);
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.UnlockTipsUI_Open, 3);
                    TrackingService.SendEvent(GameEvents2.Chat, GameEvents2.ShopEvents.chat_coin, 1);
                    GameHelper.ShowTips("unlocked_assitant", true);
                }
                CtrlCloseUI();
            });
        }
        // Wired for every type. The popup closes right after the VIP club message, and tracking
        // follows using the type still held. For a type outside 1 to 3, the event is sent with two
        // empty strings.
        ButtonUtil.SetClick(view.btn_subscribe, () =>
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.VipClubViewUI_Open, null);
            CtrlCloseUI();
            string p1 = "";
            string p2 = "";
            if (type == 1)
            {
                p1 = GameEvents2.SecretAlbums;
                p2 = GameEvents2.ShopEvents.secret_sub;
            }
            else if (type == 2)
            {
                p1 = GameEvents2.Live;
                p2 = GameEvents2.ShopEvents.live_sub;
            }
            else if (type == 3)
            {
                p1 = GameEvents2.Chat;
                p2 = GameEvents2.ShopEvents.chat_sub;
            }
            TrackingService.SendEvent(p1, p2, 1);
        });
        // Closes the live UI and dispatches OpenGame before tracking. Any type other than 1,
        // including 3, is tracked as a live play.
        ButtonUtil.SetClick(view.btn_play, () =>
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.LiveUI_Close, null);
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.OpenGame, null);
            if (type == 1)
            {
                TrackingService.SendEvent(GameEvents2.SecretAlbums, GameEvents2.ShopEvents.secret_play, 1);
            }
            else
            {
                TrackingService.SendEvent(GameEvents2.Live, GameEvents2.ShopEvents.live_play, 1);
            }
            CtrlCloseUI();
        });

    }
    protected override void BindView()
    {
        view = baseUI as UnlockView;
    }

    protected override void OnShow(object argsObj)
    {
        if (argsObj != null)
        {
            // Unboxing throws InvalidCastException if the argument is not a boxed int.
            type = (int)argsObj;
        }
        // Runs even for a null argument. For a new panel the type is then the default 1.
        Init();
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

    #endregion
}
