/*
 * Opens and closes one RainPlayPanel view on UI messages, and turns purchase and ad success events
 * into grants. IAP_PAY_SUCCESS matches the product id against the coin map, fixed product
 * constants, the VIP map and an album prefix. The matching branch writes save data or VIP time,
 * dispatches refresh events and picks a price string. If that price parses, and either the pay
 * path is not ad-model or the product counts as VIP, the handler reports revenue and posts a
 * PayRequest. Ad rewards and coin packs both go through GiveReward. UnregisterEvents must remove
 * the same handlers that RegisterEvents adds.
 */
using GartaZa; using UnityEngine; using System; using System.Collections.Generic;


public class RainPlayPanel2 : UIControllerBase
{
    /// <summary>
    /// Holds the single live view; null means closed, so OpenUI creates at most one and CloseUI
    /// resets it.
    /// </summary>
    private RainPlayPanel payLoadingUI;
    private PettyAwardConfig pettyAwardUI;

    protected override void OnBindUI()
    {
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(openUIMsg, OpenUI);
        MessageCenter.AddListener(closeUIMsg, CloseUI);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.IAP_PAY_SUCCESS, IAP_PAY_SUCCESS);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Ad_success, Ad_success);
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(openUIMsg, OpenUI);
        MessageCenter.RemoveListener(closeUIMsg, CloseUI);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.IAP_PAY_SUCCESS, IAP_PAY_SUCCESS);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Ad_success, Ad_success);
    }
    /// <summary>
    /// GetOpenUIMsg and GetCloseUIMsg return these ids whatever UI name is passed.
    /// </summary>
    private uint openUIMsg = UiMessageIds.RainPlayUI_Open;
    private uint closeUIMsg = UiMessageIds.RainPlayUI_Close;

    
    public override void OpenUI(object args = null)
    {
        // An open message that arrives while the view exists is ignored, and its args are dropped.
        if (payLoadingUI == null)
        {
            payLoadingUI = new RainPlayPanel(this);
            payLoadingUI.Open(args); 
        }
    }

    public override void CloseUI(object args = null)
    {
        // Close is skipped if the view already marked itself closed; the reference is cleared
        // either way, so the next OpenUI builds a fresh view.
        if (payLoadingUI != null && !payLoadingUI.isClose)
        {
            payLoadingUI.Close();
        }

        payLoadingUI = null;
    }


    public static Dictionary<string, string> adCallbackInfo = new Dictionary<string, string>();
    /// <summary>
    /// The args are cast straight to the product id string. Branches are tried in order and the
    /// first match wins. If no branch sets moneyStr it stays empty, and revenue tracking at the end
    /// is then skipped.
    /// </summary>
    private void IAP_PAY_SUCCESS(object args)
    {
        string productId = (string)args;
        bool isVipProduct = false;
        string moneyStr = "";
        if (IapPurchaseService.ShopProductMap.TryGetValue(productId, out var coinIndex))
        {
            // The map value is a string index into PaidCoinsConfig, so a non-numeric value makes
            // int.Parse throw.
            var num = int.Parse(coinIndex);
            moneyStr = ConfigManager.GetConfig<PaidCoinsConfig>()[num].Payment_amount2.ToString();

            // While BuygoldUI is open this branch grants no gold, stores no timestamp and sends no
            // refresh; it records only the price for tracking.
            if (!(SingletonUnity<UIManager>.Instance.IsExistUI("BuygoldUI")))
            {
               var baseglodnum = ConfigManager.GetConfig<PaidCoinsConfig>()[num].Actual_coins;
				GiveReward(baseglodnum);

                SaveManager.GetSaveObject()._goldtime[num] = (int)GameHelper.GetNowTime(false);
                SaveManager.SaveDataFunc();

                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);
            }
           

        }
        else if (productId == IAPPayManager.PRODUCT_PASS_BONUS)
        {
            
            SaveManager.GetSaveObject().is_get_battlepass =true;
            int gold = 0;
            int shovel = 0;
            int hammer = 0;
            int wand = 0;
            List<PassportRewardConfig> battlepassConf = ConfigManager.GetConfig<PassportRewardConfig>();
            // Sums paid rewards by type for each level from index 0 and records level i+1 as paid.
            // It stops at the first i at or above the battle level, unless game exp has reached
            // the last level's Eliminating_quantity, in which case every level counts. Example:
            // battle level 3 with exp below that cap sums indices 0 to 2 and adds 1, 2 and 3.
            for (int i = 0; i < battlepassConf.Count; i++)
            {
                if (GameHelper.GetBattleLv() <= i && GameHelper.GetGameExp() < battlepassConf[battlepassConf.Count - 1].Eliminating_quantity)
                {
                    break;
                    
                }

                if (battlepassConf[i].Paid_rewards_type == 0)
                {
                gold += battlepassConf[i].Paid_rewards_num;
                }
                else if (battlepassConf[i].Paid_rewards_type == 1)
                {
                shovel += battlepassConf[i].Paid_rewards_num;
                }
                else if (battlepassConf[i].Paid_rewards_type == 2)
                {
                hammer += battlepassConf[i].Paid_rewards_num;
                }
                else if (battlepassConf[i].Paid_rewards_type == 3)
                {
                wand += battlepassConf[i].Paid_rewards_num;                    
                }

                // Levels whose reward type is outside 0 to 3 add nothing to the sums but are still
                // recorded.
                SaveManager.GetSaveObject().battle_pass_paylist.Add(i+1);

            }
            // Saved before the grant, so the pass flag and the paid list persist even when
            // PassViewUI is closed.
            SaveManager.SaveDataFunc();
            var g =ConfigManager.GetCommonConf().Passportgift2;
            moneyStr = g.ToString();
           // Items and gold are only granted while PassViewUI is open.
           if(SingletonUnity<UIManager>.Instance.IsExistUI("PassViewUI"))
           {
               GameHelper.AddItemNumber(0,shovel);
				GameHelper.AddItemNumber(1,hammer);
				GameHelper.AddItemNumber(2, wand);
				EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Sheep_item_refresh, null);

				GiveReward(gold);
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);

			}
			
			
        }
        else if (productId == IAPPayManager.PRODUCT_SPACE_BONUS)
        {
            
            SaveManager.GetSaveObject().have_slot = true;
            SaveManager.SaveDataFunc();

            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Slot_refresh, null);
			GameHelper.ShowTips("purchase_succ", true);

			moneyStr = GameHelper.GetCommonModel().addspace2.ToString();
        }
        else if (productId == IAPPayManager.PRODUCT_REMOVE_ADS)
        {
            
            // Expiry is now plus RemoveADsPackDuration hours in seconds; a duration of 24 gives
            // now + 86400. Any stored expiry is overwritten, not extended.
            SaveManager.GetSaveObject().remove_ad_time = (int)GameHelper.GetNowTime(false) + GameHelper.GetCommonModel().RemoveADsPackDuration * 3600;
            SaveManager.GetSaveObject().is_get_removead = true;
            SaveManager.SaveDataFunc();
            // Null-conditional because the view may already be closed when the purchase completes.
            payLoadingUI?.setBtnAds();
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.UpdateNoads, null);

			GameHelper.ShowTips("purchase_succ", true);

			moneyStr = ConfigManager.GetConfig<PaidGiftConfig>()[1].Paid_price2.ToString();
        }
        else if (productId == IAPPayManager.PRODUCT_FIRST_GIFT)
        {
           

            List<PaidGiftConfig> ipr = ConfigManager.GetConfig<PaidGiftConfig>();
            var gold = ipr[0].coins_quantity;
            var hammer = ipr[0].props_quantity[1];
            var shovel = ipr[0].props_quantity[0];
            var wand = ipr[0].props_quantity[2];

            // Item ids 0, 1 and 2 receive props_quantity[0], [1] and [2] from gift entry 0.
            GameHelper.AddItemNumber(0,shovel );
			GameHelper.AddItemNumber(1, hammer);
			GameHelper.AddItemNumber(2, wand);

			SaveManager.GetSaveObject().is_get_packreward = true;
            SaveManager.SaveDataFunc();

            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Sheep_item_refresh, null);
            payLoadingUI?.setBtnAds();
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.UpdateNoads, null);
            GameHelper.ShowTips("purchase_succ", true);

            moneyStr = ConfigManager.GetConfig<PaidGiftConfig>()[0].Paid_price2.ToString();
        }
        else if (IapPurchaseService.VipProductMap.TryGetValue(productId, out var Vipindex))
        {
            // Setting this flag lets tracking run even when the pay path is ad-model.
            isVipProduct = true;
            
            var vipIntId = int.Parse(Vipindex);
            // On the iOS pay path no time or level is applied here; only the price and the BuyVip
            // dispatch happen.
            if (PayManager.isIOSPay == false)
            {
                int vipTime = 0;
                // Indices 0, 1 and 2 map to 7, 30 and 365 days. Any other index leaves vipTime at
                // 0, so no time is added but VipLevel is still set.
                switch (vipIntId)
                {
                    case 0:
                        vipTime = 7;
                        break;
                    case 1:
                        vipTime = 30;
                        break;
                    case 2:
                        vipTime = 365;
                        break;
                }
                
                if (vipTime > 0)
                {
                    //如果vip没有过期
                    if (GameData.VipExpirationTime.Value > ServerClock.GetCurrentServerTime())
                    {
                        // An active membership is extended from its stored expiry; 30 days adds
                        // 2,592,000 seconds.
                        GameData.VipExpirationTime.Value = GameData.VipExpirationTime.Value + vipTime * 24 * 60 * 60;

                    }
                    else
                    {
                        GameData.VipExpirationTime.Value = ServerClock.GetCurrentServerTime() + vipTime * 24 * 60 * 60;

                    }

                }
                // Level is the index plus one, so index 2 gives level 3.
                GameData.VipLevel.Value = vipIntId + 1;
            }

            moneyStr = ConfigManager.GetConfig<VipClubConfig>()[vipIntId].DiscountPrice.ToString();
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.BuyVip,null);
        }
        else if (productId.StartsWith("secret_albnums"))
        {
            isVipProduct = true;
            // Parses the numeric suffix after the prefix: "secret_albnums12" gives 12, and a
            // non-numeric suffix throws.
            int prefixSec = "secret_albnums".Length; 
            int SecTM;
            string secId = productId;
            int secNum = prefixSec;
            SecTM = int.Parse(secId.Substring(secNum, secId.Length - secNum));
            // A price is recorded only for PayType 0 when the album was not unlocked through VIP;
            // otherwise moneyStr stays empty and no revenue is sent.
            if (ConfigManager.GetSecretAlbumsConfig()[SecTM].PayType == 0 && !GameHelper.isVipUnlock)
            {
                moneyStr = ConfigManager.GetSecretAlbumsConfig()[SecTM].DiscountPrice.ToString();
            }

            // Cleared after every album purchase, so one unlock flag covers one purchase.
            GameHelper.isVipUnlock = false;

        }


        // Sent for every product id, matched or not.
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Close, null);

        if ((GameHelper.IsAdModelOfPay() == false || isVipProduct) && !string.IsNullOrEmpty(moneyStr) &&
            decimal.TryParse(moneyStr, out var money)){//VIP获取特权 必须有金额
            // 0 for iOS and 1 for other platforms, sent as a string.
            int payPlatform = (PayManager.isIOSPay)?0:1;

            BIManager.Instance.TrackPurchase(ConvertExtensions.As<double>(moneyStr), "USD", payPlatform.ToString(), productId, "paid");
            // Revenue is sent as an integer in ten-thousandths while the PayRequest amount uses
            // hundredths; "4.99" gives 49900 here and 499 below.
            TrackingService.SendEvent(PurchaseEvents.Event,PurchaseEvents.PurchaseEventKeys.af_revenue,(int)(ConvertExtensions.As<decimal>(moneyStr) * 10000));

            IapPurchaseService.ApplePayCreate<PayRequest>(new PayRequest()
            {
                sku = productId,
                currency = "USD",
                amount = (int)(ConvertExtensions.As<decimal>(moneyStr) * 100),
                isCompleted = true,
            }, (response) =>
            {
                
                // The callback only logs the outcome and does nothing if the request fails.
                Debug.Log($"[付费收益] Purchase-----type--{productId}----{response.IsSuccess}");

            });

        }




    }
    
    public override uint GetOpenUIMsg(string uiName)
    {
        return openUIMsg;
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return closeUIMsg;
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    protected override void OnReleaseViewData()
    {
    }

    // The reward box pays its gold times the multiplier it stopped on (RewardBoxPanel).
    private void Ad_success(object money) => GiveReward(Convert.ToDecimal(money));

    /// <summary>
    /// A zero amount returns early, so no empty animation is dispatched. Otherwise it builds one
    /// entry with id 101 from source AdTask at a fixed start position, shown as a value change plus
    /// a fly effect.
    /// </summary>
    private void GiveReward(decimal amount)
    {
        if (amount == 0m)
        {
            return ;
        }
        var posi = new Vector2(540, 960);
        var endPosi = new Vector2(236, 62);
        var goldReward= new RewardCollection();
        var gReward = new RewardEntry(101, amount, RewardSource.AdTask, 0) { startPosition = posi };
        goldReward.AddReward(gReward);
        goldReward.displayType = RewardDisplayType.ValueChange | RewardDisplayType.RewardFly;
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, goldReward);

    }
}
