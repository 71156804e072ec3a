/*
 * The partial class covers the reward display and button states of the three-day pack dialog.
 * oldRewardGotIndexShow reads the config row for the current claim index, turns it into parallel
 * lists of reward type ids and amounts, and sends them to the reward popup. refreshThreePackDis
 * rewrites the ad-credit texts and redraws the three day cells through RefreshButton. It then
 * picks the pay_type page and the button handlers from saved state: the purchase flag, claim
 * index, last claim time, ad credits and ad cooldown.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// class <see cref="ThreeDaysGiftUI"/> 三日礼包
/// </summary>
public partial class ThreeDaysGiftUI
{
    private void oldRewardGotIndexShow()
    {
        // three_gift_got_index is the 1-based day about to be claimed, so index 2 selects the day2
        // cell and config row 1.
        int index = SaveManager.GetSaveObject().three_gift_got_index;
        DayCell gotItem = null;
        if (index == 1) { gotItem = _view.day1;}
        else if (index == 2) { gotItem = _view.day2;}
        else if (index == 3) { gotItem = _view.day3;}
        gotItem.img_select.visible = true;
        // gotReward and giftNum are parallel lists, where entry i of one gives the amount for
        // entry i of the other. The fixed id 101 comes first with the coin quantity, followed by
        // each prop type with its quantity.
        List<int> gotReward = new List<int>();
        List<int> giftNum = new List<int>();
        gotReward.Add(101);
        giftNum.Add(_threeGiftConfigs[index - 1].coins_quantity);
        for (int i=0; i< _threeGiftConfigs[index-1].props_quantity.Length; i++)//配置表的赠送道具数量
        {
            gotReward.Add(_threeGiftConfigs[index - 1].props_type[i]);
            giftNum.Add(_threeGiftConfigs[index - 1].props_quantity[i]);
        }
        RewardConfig rewardData = new RewardConfig();
        rewardData.type = gotReward;
        rewardData.reward = giftNum;
        UIDispatcher.Dispatch(UiMessageIds.RewardMulNewUI_Open, rewardData);///显示获得的道具
    }
    private void refreshThreePackDis()
    {
        // Both texts read prices from config row 0 only, so that row sets the pack price for all
        // three days.
        _view.text_have.text = Localization.GetContentParams("owner_ad", new object[] { AdRewardManager.Instance.GetLookRewardADNum() });
        _view.need_text.text = Localization.GetContentParams("need_ad", new object[] { _threeGiftConfigs[0].Paid_price });
        RefreshButton(0);
        RefreshButton(1);
        RefreshButton(2);
        BuyPackButton btn = _view.btn_buypack;
        ListItemBase child = _view.btn_buypack.GetChild("btn_text");
        if (SaveManager.GetSaveObject().is_get_ThreeDaysGift)
        {
            int index = SaveManager.GetSaveObject().three_gift_got_index;
            // Page 2 is the claim page, shown once the pack is owned.
            _view.pay_type.selectedIndex = 2;
            bool time1 = GameHelper.InToday(SaveManager.GetSaveObject().last_got_three_gift_time, 0, true);//表示今天有没有领过
            // Each claim increments the index, so a value above 3 means the third day is done. In
            // that case, as on a day that has already been claimed, the button does not claim.
            if (time1 == true || index > 3)
            {
                _view.btn_get.visible = true;
                ButtonUtil.SetClick(_view.btn_get, delegate ()
                {
                    // The delegate captures index at refresh time, and the "come tomorrow" tip
                    // appears only while days remain.
                    if (index < 3)
                    {
                        GameHelper.ShowTips("pick_tomorrow", true);
                    }
                }, false, true);
            }
            else
            {
                ButtonUtil.SetClick(_view.btn_get, OnThreeGetBtn, false, true);
            }
        }
        else
        {
            if (!GameHelper.IsAdModelOfPay())
            {
                // Outside the ad pay model, page 1 shows a price button titled from Paid_price2
                // rather than the ad-credit price.
                _view.pay_type.selectedIndex = 1;
                decimal price = (decimal)_threeGiftConfigs[0].Paid_price2;
                _view.btn_max_pack.title = GameHelper.Get102Str(price);
                if (SaveManager.GetSaveObject().is_get_ThreeDaysGift)
                {
                    _view.btn_max_pack.enabled = false;
                    ButtonUtil.SetClick(_view.btn_max_pack, delegate ()
                    {
                    }, false, true);
                }
                else
                {
                    ButtonUtil.SetClick(_view.btn_max_pack, delegate ()
                    {
                    }, false, true);
                }

            }
            else
            {
                // Page 0 is the ad-credit purchase page. The button has three states: buy,
                // cooldown countdown or watch ad.
                _view.pay_type.selectedIndex = 0;
                if (SaveManager.GetSaveObject().is_get_ThreeDaysGift)
                {
                    btn.buy_state.selectedIndex = 0;
                    btn.can_buy.selectedIndex = 1;
                    _view.btn_buypack.visible = true;
                    child.text = Localization.GetContent("claimed");

                    ButtonUtil.SetClick(_view.btn_buypack, delegate ()
                    {
                    }, false, true);
                }
                else
                {
                    // When stored credits reach row 0's Paid_price, the button buys the pack.
                    if (AdRewardManager.Instance.GetLookRewardADNum() >= _threeGiftConfigs[0].Paid_price)
                    {
                        btn.buy_state.selectedIndex = 1;
                        btn.can_buy.selectedIndex = 0;
                        ButtonUtil.SetClick(btn, OnThreePackBuyBtn, false, true);
                    }
                    else
                    {
                        // _watch_ad_cd is an absolute time set in OnExchangeCD. With a cooldown of
                        // 1300 and now at 1240, the label shows 60 seconds formatted in hours.
                        // Because refresh runs every tick, the countdown advances each second.
                        if (SaveManager.GetSaveObject()._watch_ad_cd > GameHelper.GetNowTime(false))
                        {
                            btn.buy_state.selectedIndex = 0;
                            btn.can_buy.selectedIndex = 1;
                            child.text = GameUtils.TimeFormat(SaveManager.GetSaveObject()._watch_ad_cd - Convert.ToInt32(GameHelper.GetNowTime(false)), TimeUnit.Hour, "");
                            ButtonUtil.SetClick(btn, delegate ()
                            {
                            }, false, true);
                        }
                        else
                        {
                            // Once the cooldown has passed, the button offers another ad to earn a
                            // credit.
                            btn.buy_state.selectedIndex = 0;
                            btn.can_buy.selectedIndex = 0;
                            child.text = Localization.GetContent("watch_ad");
                            ButtonUtil.SetClick(btn, OnBtnWatchAd, false, true);
                        }
                    }
                }

            }
        }
    }
}
