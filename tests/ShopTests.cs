using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using UnityEngine;
using Xunit;

// The gold shop's purchases. Web pay makes an order on the server, opens its pay page and
// polls it when the player comes back; the store and the server leave orders unpaid, so only the
// test's own markPaid call lets one pay out. Ads bought with ad credits pay out.
public class ShopTests
{
    const string Pack0 = "Popup/com_buygold/gold_list/#0/btn_buy";

    // The login's gift switch and web-pay flag and the config's store share pick the pay path.
    static void Mode(bool gift, int enwp, int payRate)
    {
        GameHelper.GetLoginModel().IsMagic = gift;
        GameHelper.GetLoginModel().Enwp = enwp;
        GameHelper.GetCommonModel().PayRate = payRate;
    }

    static void WithShop(bool gift, int enwp, int payRate, Action body)
    {
        GameBoot.ToLobby();
        var login = GameHelper.GetLoginModel();
        bool oldGift = login.IsMagic;
        int oldEnwp = login.Enwp, oldRate = GameHelper.GetCommonModel().PayRate;
        Mode(gift, enwp, payRate);
        // No pack claimed and no ad watched lately (each waits out a cooldown).
        Array.Clear(SaveManager.GetSaveObject()._goldtime);
        SaveManager.GetSaveObject()._watch_ad_cd = 0;
        try
        {
            // A shop another screen left open was drawn for its own mode: start from a fresh one.
            UIEventType.Instance.Dispatch(UiMessageIds.BuygoldUI_Close);
            Assert.True(Tap("Normal/com_hall/btn_shop"));
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find(Pack0) != null, 3f), "gold shop");
            body();
        }
        finally
        {
            Mode(oldGift, oldEnwp, oldRate);
            Tap("Popup/com_buygold/btn_close");
            GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_buygold") == null, 2f);
        }
    }

    // Taps after a short wait: the game ignores a tap within 0.3 s of the last one.
    static bool Tap(string path)
    {
        EngineLoop.Run(0.4f);
        return ToolkitDebug.Tap(path);
    }

    // The shop's balance counts up to the new coins once the reward has flown in.
    static void Shown(int coins) => Assert.True(GameBoot.RunUntil(() =>
        ToolkitDebug.Find("Popup/com_buygold/top_gold/text_gold").text == GameHelper.Get101Str(coins), 10f), "balance shown");

    static int Count(string path, string text) =>
        ServerFixture.Requests(path).Split(text).Length - 1;

    // Taps a gold pack in web-pay mode; returns the order id of the pay page opened.
    static string WebOrder(string pack = Pack0)
    {
        int urls = Application.OpenedUrls.Count, orders = Count("shop/paMPayIn", "POST");
        Assert.True(Tap(pack));
        Assert.True(GameBoot.RunUntil(() => Application.OpenedUrls.Count > urls, 5f), "pay page opened");
        string url = Application.OpenedUrls.Last();
        Assert.Contains("/pay/", url);
        Assert.Equal(orders + 1, Count("shop/paMPayIn", "POST"));
        return url.Substring(url.LastIndexOf('/') + 1);
    }

    // The player comes back from the pay page: pending orders are polled.
    static void ComeBack(string orderId)
    {
        string quoted = "\"" + orderId + "\"";
        int polls = Count("shop/paMPayOrderQuery", quoted);
        SaveManager.GetSaveObject().TurnOffTime = GameHelper.GetNowTime(); // no return reward in its cooldown
        EngineLoop.SendApplicationFocus(true);
        Assert.True(GameBoot.RunUntil(() => Count("shop/paMPayOrderQuery", quoted) > polls, 10f), "order polled");
        EngineLoop.Run(2f);
    }

    [Fact]
    public void WebPayOrderIsMadeOpenedAndPolledAndStaysUnpaid()
    {
        WithShop(true, 1, 0, () =>
        {
            int coins = GameData.Coin.Value;
            string order = WebOrder();
            Assert.Equal(1, PayManager.Instance.GetPayData(order).status);

            ComeBack(order);
            Assert.Equal(1, PayManager.Instance.GetPayData(order).status);
            Assert.Equal(coins, GameData.Coin.Value);
        });
    }

    [Fact]
    public void AnOrderTheTestMarksPaidGrantsThePackOnce()
    {
        WithShop(true, 1, 0, () =>
        {
            int coins = GameData.Coin.Value;
            int pack = ConfigManager.GetConfig<PaidCoinsConfig>()[0].Actual_coins;
            string order = WebOrder();
            var paid = ServerFixture.Http.PostAsync(ServerFixture.Url + "/test/markPaid",
                new StringContent("{\"order_id\":\"" + order + "\"}", Encoding.UTF8, "application/json")).Result;
            Assert.True(paid.IsSuccessStatusCode);

            ComeBack(order);
            Assert.True(GameBoot.RunUntil(() => GameData.Coin.Value == coins + pack, 5f), "pack granted");
            Assert.Equal(2, PayManager.Instance.GetPayData(order).status);
            Shown(coins + pack);

            // A later order and return polls only the new, unpaid one: the paid pack is not granted again.
            string next = WebOrder("Popup/com_buygold/gold_list/#1/btn_buy");
            ComeBack(next);
            EngineLoop.Run(6f);
            Assert.Equal(coins + pack, GameData.Coin.Value);
            Assert.Equal(1, Count("shop/paMPayOrderQuery", "\"" + order + "\""));
        });
    }

    [Fact]
    public void AStorePurchaseFailsAndGrantsNothing()
    {
        WithShop(false, 0, 100, () =>
        {
            int coins = GameData.Coin.Value;
            int orders = Count("shop/paMPayIn", "POST");
            Assert.True(Tap(Pack0));
            Assert.True(PayManager.isIOSPay);
            Assert.NotNull(ToolkitDebug.Find("Tips/com_payloading"));
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Tips/com_payloading") == null, 8f), "loading closes");
            Assert.Equal(coins, GameData.Coin.Value);
            Assert.Equal(orders, Count("shop/paMPayIn", "POST"));
        });
    }

    // The store stand-in keeps a shop purchase unpaid; once the test marks it paid, the store delivers
    // it (OnDeliverItem -> IAP_PAY_SUCCESS) and RainPlayPanel2 grants the pack to the player who left the shop.
    [Fact]
    public void AStorePurchaseTheTestMarksPaidIsDeliveredAndGranted()
    {
        WithShop(false, 0, 100, () =>
        {
            int coins = GameData.Coin.Value, records = Count("shop/applePayCreate", "POST");
            var pack = ConfigManager.GetConfig<PaidCoinsConfig>()[0];
            Assert.True(Tap(Pack0));
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Tips/com_payloading") == null, 8f), "loading closes");
            Assert.True(Tap("Popup/com_buygold/btn_close"));
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_buygold") == null, 2f), "shop closed");
            Assert.Equal(coins, GameData.Coin.Value);

            Assert.True(AppStore.MarkPaid(pack.SKU));
            Assert.True(GameBoot.RunUntil(() => GameData.Coin.Value == coins + pack.Actual_coins, 5f), "pack granted");
            Assert.True(GameBoot.RunUntil(() => Count("shop/applePayCreate", "POST") == records + 1, 5f), "sale recorded");
        });
    }

    // The gold pack cooldown: the shop's ad button earns an ad credit ("My ads"), then
    // shows its cooldown (exchangeCD) and refuses taps while it runs.
    [Fact]
    public void TheShopsAdButtonShowsItsCooldownAndIsRefusedDuringIt()
    {
        WithShop(true, 0, 0, () =>
        {
            const string watch = "Popup/com_buygold/btn_watch";
            int ads = GameData.AdWatchCount.Value;
            try
            {
                Assert.True(Tap(watch));
                Assert.True(GameBoot.RunUntil(() => GameData.AdWatchCount.Value == ads + 1, 3f), "ad credit");
                Assert.Equal($"My ads: {ads + 1}", ((TextLabel)ToolkitDebug.Find("Popup/com_buygold/text_my_ads")).shownText);
                var button = (WatchAdButton2)ToolkitDebug.Find(watch);
                Assert.True(GameBoot.RunUntil(() => button.can_buy.selectedIndex == WatchAdButton2.Can_buy_cd, 2f), "cooldown shown");
                Assert.StartsWith("00:0", button.btn_text.text); // 00:02:00 counting down
                Assert.False(Tap(watch));
                EngineLoop.Run(2f);
                Assert.Equal(ads + 1, GameData.AdWatchCount.Value);
            }
            finally
            {
                SaveManager.GetSaveObject()._watch_ad_cd = 0;
            }
        });
    }

    [Fact]
    public void AnAdBoughtPackIsGrantedAfterTheAd()
    {
        GameBoot.ToLobby();
        var login = GameHelper.GetLoginModel();
        bool oldGift = login.IsMagic;
        int oldEnwp = login.Enwp;
        string gift = GartaZa.IAPPayManager.PRODUCT_FIRST_GIFT;
        int need = AdRewardManager.Instance.GetCeilingNeedAds(gift);
        int pack = ConfigManager.GetConfig<PaidGiftConfig>()[0].coins_quantity;
        login.IsMagic = true;
        login.Enwp = 0;
        SaveManager.GetSaveObject()._watch_ad_cd = 0;
        GameData.AdWatchCount.Value = need - 1;
        int coins = GameData.Coin.Value;
        try
        {
            // The lucky pack in ad mode: its button first plays an ad, which earns the last credit...
            Assert.True(Tap("Normal/com_hall/btn_noads"));
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_lucky/btn_buypack") != null, 3f), "lucky pack");
            Assert.True(Tap("Popup/com_lucky/btn_buypack"));
            Assert.True(GameBoot.RunUntil(() => GameData.AdWatchCount.Value == need, 3f), "ad credit earned");
            Assert.Equal(coins, GameData.Coin.Value);

            // ...then, with enough credits, buys the pack with them.
            EngineLoop.Run(1.5f);
            Assert.True(Tap("Popup/com_lucky/btn_buypack"));
            Assert.True(GameBoot.RunUntil(() => GameData.Coin.Value == coins + pack, 5f), "pack granted");
            Assert.Equal(0, GameData.AdWatchCount.Value);
            Assert.True(SaveManager.GetSaveObject().is_get_packreward);
        }
        finally
        {
            login.IsMagic = oldGift;
            login.Enwp = oldEnwp;
            EngineLoop.Run(3f);
            UIEventType.Instance.Dispatch(UiMessageIds.LuckyPackUI_Close);
            UIEventType.Instance.Dispatch(UiMessageIds.SaveingPotUI_Close);
            UIEventType.Instance.Dispatch(UiMessageIds.WheelUI_Close); // a closed pack shows the wheel when a spin is ready
            EngineLoop.Run(0.5f);
        }
    }
}
