using System;
using UnityEngine;
using Xunit;

// The AI chat (lobby chat button, persona choice, unlock, messages and their quota).
// The saving pot (balance filled by ads, payout form, ad task, queue) and the small award form.
public class ChatPotTests
{
    const string Chat = "Popup/com_chat/";
    const string Pot = "Popup/com_saveingpot/";
    const string Petty = "Popup/com_petty_award/";

    // Taps after a short wait: the game ignores a tap within 0.3 s of the last one.
    static bool Tap(string path)
    {
        EngineLoop.Run(0.4f);
        return ToolkitDebug.Tap(path);
    }

    static void Open(uint msg, object args = null) => EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(msg, args);

    static int Count(string path) => ServerFixture.Requests(path).Split("\"POST\"").Length - 1;

    static string Text(string path) => (ToolkitDebug.Find(path) as TextLabel)?.shownText ?? ToolkitDebug.Find(path)?.text;

    static bool TipShown(string text) => GameBoot.RunUntil(() => Text("Tips/com_tips/node_tips/text_tips") == text, 5f);

    static void Close(string panel)
    {
        Tap(panel + "btn_close");
        GameBoot.RunUntil(() => ToolkitDebug.Find(panel.TrimEnd('/')) == null, 2f);
    }

    // The gift switch of the login (the pot, its boosts and the queue need it on).
    // The ad cooldown is shared with the shop's ad buttons: it is put back after.
    static void WithGift(Action body)
    {
        GameBoot.ToLobby();
        bool old = GameHelper.GetLoginModel().IsMagic;
        int oldCd = SaveManager.GetSaveObject()._watch_ad_cd;
        GameHelper.GetLoginModel().IsMagic = true;
        try { body(); }
        finally
        {
            GameHelper.GetLoginModel().IsMagic = old;
            SaveManager.GetSaveObject()._watch_ad_cd = oldCd;
        }
    }

    static SavingPotEntry PotEntry => SaveManager.GetSaveObject().saveingpot_history[SaveManager.GetSaveObject().saveingpot_history.Count - 1];

    [Fact]
    public void ChatFromTheLobbyUnlocksSendsAMessageShowsTheReplyAndSpendsOneMessage()
    {
        GameBoot.ToLobby();
        GameData.IsUnlockChat.Value = -1;
        GameData.ChatRecoverDays.Value = -1; // a new day refills the free messages
        GameData.Coin.Value = 300;
        Assert.True(Tap("Normal/com_hall/btn_chat"));
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_chatChoose") != null, 2f), "persona choice");
        // Locked: the persona opens the unlock offer, paid with 200 coins.
        Assert.True(Tap("Popup/com_chatChoose/ChooseButton1"));
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_unlockView") != null, 2f), "unlock offer");
        Assert.True(Tap("Popup/com_unlockView/btn_gold"));
        Assert.True(GameBoot.RunUntil(() => GameData.IsUnlockChat.Value == 1, 2f), "unlocked");
        Assert.Equal(100, GameData.Coin.Value);

        Assert.True(Tap("Popup/com_chatChoose/ChooseButton1"));
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find(Chat + "btn_send") != null, 2f), "chat screen");
        int free = GameData.ChatFreeNumber.Value;
        Assert.Equal(GameHelper.GetCommonModel().FreeMessages, free);
        Assert.True(ToolkitDebug.Type(Chat + "input_message", "How are you?"));
        Assert.True(Tap(Chat + "btn_send"));
        Assert.Equal(free - 1, GameData.ChatFreeNumber.Value);
        Assert.Equal($"Free {free - 1}", Text(Chat + "btn_send/text_remainNum"));
        Assert.True(GameBoot.RunUntil(() => ServerFixture.Requests("chat/sendAiMsg").Contains("\"content\": \"How are you?\""), 3f), "message sent");
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Tree(ToolkitDebug.Find(Chat + "list_")).Contains("You said: How are you?"), 15f), "reply shown");
        Assert.Contains(GameData.ChatData.Value, h => h.role == "Lacey" && h.content_list.Exists(c => c.type == 1 && c.text_content == "You said: How are you?"));

        Close(Chat);
        Close("Popup/com_chatChoose/");
    }

    [Fact]
    public void WithNoMessagesLeftTheSendIsRefusedAndMoreAreSoldForCoins()
    {
        GameBoot.ToLobby();
        GameData.IsUnlockChat.Value = 1;
        GameData.ChatRecoverDays.Value = DateTime.Now.Day;
        GameData.ChatFreeNumber.Value = 0;
        GameData.ChatNumber.Value = 0;
        Open(UiMessageIds.ChatUI_Open, 0);
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find(Chat + "btn_send") != null, 2f), "chat screen");
        int sent = Count("chat/sendAiMsg");
        Assert.True(ToolkitDebug.Type(Chat + "input_message", "hello"));
        Assert.True(Tap(Chat + "btn_send"));
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_ChatNumber") != null, 2f), "message shop");
        Assert.Equal(sent, Count("chat/sendAiMsg"));
        Assert.Equal("100 coins: 5 messages", Text("Popup/com_ChatNumber/text_coins"));

        // 100 coins buy 5 messages (CoinsAccess); too few coins buy nothing.
        GameData.Coin.Value = 99;
        Assert.True(Tap("Popup/com_ChatNumber/btn_coins"));
        Assert.Equal(0, GameData.ChatNumber.Value);
        GameData.Coin.Value = 100;
        Assert.True(Tap("Popup/com_ChatNumber/btn_coins"));
        Assert.Equal(5, GameData.ChatNumber.Value);
        Assert.Equal(0, GameData.Coin.Value);
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_ChatNumber") == null, 2f), "shop closed");
        Assert.True(Tap(Chat + "btn_send"));
        Assert.Equal(4, GameData.ChatNumber.Value);
        Assert.True(GameBoot.RunUntil(() => Count("chat/sendAiMsg") == sent + 1, 3f), "message sent");
        Close(Chat);
    }

    [Fact]
    public void SavingPotFilledByAdsTakesThePayoutFormAndSendsIt() => WithGift(() =>
    {
        SaveManager.GetSaveObject()._watch_ad_cd = 0; // no ad cooldown running
        SaveManager.GetSaveObject().saveingpot_ch = 99.5f;
        Open(UiMessageIds.SaveingPotUI_Open);
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find(Pot + "btn_ch") != null, 2f), "saving pot");
        Assert.True(GameBoot.RunUntil(() => Text(Pot + "text_nowch") == "$99.50", 3f), "balance counted up");
        // Each ad adds the row's ADIncrease (0.5); the full pot offers its card.
        Assert.True(Tap(Pot + "btn_ch"));
        Assert.True(GameBoot.RunUntil(() => Text(Pot + "text_nowch") == "$100.00", 3f), "balance shown");
        Assert.Equal(100f, SaveManager.GetSaveObject().saveingpot_ch);
        Assert.True(Tap(Pot + "btn_ch"));
        Assert.False(PotEntry.needShowAni);

        // The form: an empty field is refused with its tip and nothing is sent.
        var view = (SavingPotView)ToolkitDebug.Find("Popup/com_saveingpot");
        Assert.Equal(1, view.type.selectedIndex);
        int sent = Count("shop/payOutUserInfo");
        Assert.True(ToolkitDebug.Type(Pot + "com_info/enter_email", "ann@example.com"));
        Assert.True(ToolkitDebug.Type(Pot + "com_fname/enter_fname", "Ann"));
        Assert.True(Tap(Pot + "btn_confirm"));
        Assert.True(TipShown("Please check the form (error 4)"), "tip");
        Assert.Equal(1, view.type.selectedIndex);
        Assert.True(ToolkitDebug.Type(Pot + "com_lname/enter_lname", "Lee"));
        Assert.True(Tap(Pot + "btn_confirm"));
        Assert.Equal(2, view.type.selectedIndex);
        Assert.Equal(sent, Count("shop/payOutUserInfo"));
        Assert.True(Tap(Pot + "btn_confirm"));
        Assert.True(GameBoot.RunUntil(() => Count("shop/payOutUserInfo") == sent + 1, 3f), "payout sent");
        Assert.Contains("\"last_name\": \"Lee\"", ServerFixture.Requests("shop/payOutUserInfo"));
        // Then the balance check page, whose confirm starts the ad task.
        Assert.Equal(3, view.type.selectedIndex);
        Assert.True(Tap(Pot + "btn_confirm"));
        Assert.Equal(PotStatus.Task, PotEntry.status);
        Close(Pot);
    });

    // Entries of one kind are paid together: two of 60 coins don't fit 100, and nothing is taken.
    [Fact]
    public void EntriesOfOneKindMustFitTheBalanceTogether()
    {
        GameBoot.ToLobby();
        GameData.Coin.Value = 100;
        bool? paid = null;
        ConsumeService.Consume(new[] { 101, 101 }, new[] { 60, 60 }, ok => paid = ok);
        Assert.False(paid);
        Assert.Equal(100, GameData.Coin.Value);
    }

    // A full pot still animating draws once: nothing redraws it after it is closed.
    // A confirmed ad task whose tickets can't be paid stays a task.
    [Fact]
    public void FullPotDrawsOnceAndAnUnpaidTaskStaysATask() => WithGift(() =>
    {
        var history = SaveManager.GetSaveObject().saveingpot_history;
        var full = new SavingPotEntry { tableId = 1, amount = 100, amountStr = "$100.00", orderID = "11112222", needShowAni = true };
        var task = new SavingPotEntry { tableId = 1, amount = 100, amountStr = "$100.00", orderID = "33334444", status = PotStatus.Task, videoCount = 3 };
        decimal tickets = GameData.Ticket.Value;
        history.Add(full);
        try
        {
            SaveManager.GetSaveObject().saveingpot_ch = 100f;
            Open(UiMessageIds.SaveingPotUI_Open);
            Assert.True(GameBoot.RunUntil(() => Text(Pot + "text_nowch") == "$100.00", 3f), "full pot");
            Close(Pot);
            SaveManager.GetSaveObject().last_saveingpot_ch = 0f;
            EngineLoop.Run(0.5f);
            Assert.Equal(0f, SaveManager.GetSaveObject().last_saveingpot_ch);

            history.Remove(full);
            history.Add(task);
            GameData.Ticket.Value = 0; // the task's 100 tickets can't be paid
            Open(UiMessageIds.SaveingPotUI_Open);
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find(Pot + "btn_confirm") != null, 2f), "task page");
            Assert.True(Tap(Pot + "btn_confirm"));
            EngineLoop.Run(3f);
            Assert.Equal(PotStatus.Task, task.status);
            Close(Pot);
        }
        finally
        {
            history.Remove(full);
            history.Remove(task);
            GameData.Ticket.Value = tickets;
        }
    });

    [Fact]
    public void SmallAwardFormRefusesABadAccountOrNameAndSendsAGoodOne()
    {
        GameBoot.ToLobby();
        GameData.PettyState.Value = 0;
        Open(UiMessageIds.PettyAwardUI_Open);
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find(Petty + "com_get_panel/btn_get") != null, 2f), "award");
        Assert.True(Tap(Petty + "com_get_panel/btn_get"));
        var view = (PettyAwardDialog)ToolkitDebug.Find("Popup/com_petty_award");
        Assert.Equal(2, view.state.selectedIndex);
        int sent = Count("shop/payOutUserInfo");
        string form = Petty + "com_account/";
        foreach (var (email, first) in new[] { ("ann@example", "Ann"), ("ann@example.com", "Ann1") })
        {
            ToolkitDebug.Type(form + "com_email/enter_email", email);
            ToolkitDebug.Type(form + "com_first_name/enter_first_name", first);
            ToolkitDebug.Type(form + "com_last_name/enter_last_name", "Lee");
            Assert.True(Tap(form + "btn_confirm"));
            Assert.True(TipShown("Please fill in every field"), email + " " + first);
            Assert.Equal(2, view.state.selectedIndex);
        }
        ToolkitDebug.Type(form + "com_first_name/enter_first_name", "Ann");
        Assert.True(Tap(form + "btn_confirm"));
        Assert.Equal(4, view.state.selectedIndex);
        Assert.Equal("Account: ann@example.com", Text(Petty + "com_second_confirm/text_account"));
        Assert.Equal(sent, Count("shop/payOutUserInfo"));
        Assert.True(Tap(Petty + "com_second_confirm/btn_confirm"));
        Assert.True(GameBoot.RunUntil(() => view.state.selectedIndex == 3, 3f), "detail page");
        Assert.Equal(sent + 1, Count("shop/payOutUserInfo"));
        Assert.Equal("Order: " + GameData.PettyOrderID.Value, Text(Petty + "com_detail/text_order"));
        Assert.Equal(3, GameData.PettyState.Value);
        Close(Petty);
    }

    [Fact]
    public void WatchingAnAdMovesAQueuedPotOrderUp() => WithGift(() =>
    {
        var history = SaveManager.GetSaveObject().saveingpot_history;
        var queued = new SavingPotEntry { tableId = 1, amount = 100, amountStr = "$100.00", orderID = "12345678", status = PotStatus.Inline, inlineInitNum = 80, inlineNum = 60 };
        history.Add(queued);
        try
        {
            Open(UiMessageIds.SaveingPotUI_Open);
            Assert.True(GameBoot.RunUntil(() => Text(Pot + "com_newRecord/com_rank/text_ranks") == "60", 2f), "queue page");
            // One ad moves it AD_Down (60) places, capped at AD_Limit_times (5) for the order.
            Assert.True(Tap(Pot + "btn_watch"));
            Assert.True(GameBoot.RunUntil(() => queued.inlineNum == 55, 3f), "moved up");
            Assert.Equal(5, queued.WatchVideoSpeedNum);
            Assert.Equal("55", Text(Pot + "com_newRecord/com_rank/text_ranks"));
            // At the cap a further ad moves nothing.
            GameHelper.ShowVideoAd("test", ok => { });
            EngineLoop.Run(1f);
            Assert.Equal(55, queued.inlineNum);
            Close(Pot);
        }
        finally
        {
            history.Remove(queued);
        }
    });

    [Fact]
    public void AtTheFrontOfTheQueueACouponIsClaimedForItsCode() => WithGift(() =>
    {
        var history = SaveManager.GetSaveObject().saveingpot_history;
        var front = new SavingPotEntry { tableId = 1, amount = 100, amountStr = "$100.00", orderID = "87654321", status = PotStatus.Inline, inlineNum = 1 };
        history.Add(front);
        try
        {
            GameData.ExchangeModeToggle.Value = 1;
            Open(UiMessageIds.SaveingPotUI_Open);
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find(Pot + "btn_inline_ok") != null, 2f), "queue front");
            Assert.True(Tap(Pot + "btn_inline_ok"));
            // item_need 100 in PotExchange coupons {500, 200, 100}: one coupon of 100.
            Assert.Equal(PotStatus.ticket, front.status);
            Assert.Equal("$100", Text(Pot + "list_kicket/#0/lab_num"));
            Assert.True(Tap(Pot + "list_kicket/#0/btn_claim"));
            Assert.Equal(PotStatus.code, front.status);
            Assert.Equal(front.rdData[0].code, Text(Pot + "lab_code"));
            Assert.Equal("$0.00", Text(Pot + "lab_mn2"));
            Close(Pot);
        }
        finally
        {
            history.Remove(front);
        }
    });
}
