using System.Linq;
using UnityEngine;
using Xunit;

// An arrow level played by taps, its result, the next level, the card-match board.
public class PlayTests
{
    static void Wait(float seconds) => EngineLoop.Run(seconds);

    // Taps closer than 0.3 s apart count as one (GameUtils.IsClickNoQuick).
    static void Tap(string path)
    {
        Wait(0.3f);
        Assert.True(ToolkitDebug.Tap(path), path);
        Wait(0.1f);
    }

    // The lobby with no popup left over (the first-reward popup pays and closes itself).
    static void Lobby()
    {
        GameBoot.ToLobby();
        if (ToolkitDebug.Find("Popup/com_first_award") != null)
        {
            Tap("Popup/com_first_award/btn_close");
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_first_award") == null, 5f));
        }
    }

    // A player's tap on a card: a touch at its point on the game camera, which the board raycasts.
    static void TapCard(SheepCard card)
    {
        Vector3 p = CreatAnimalCard.instance.orthoCamera.WorldToScreenPoint(card.sheep_card.transform.position);
        Input.SimulateTouch(TouchPhase.Began, p);
        EngineLoop.Tick();
        Input.SimulateTouch(TouchPhase.Ended, p);
        EngineLoop.Tick();
    }

    // No card of a higher layer lies over it (cards are 6.5 units across).
    static bool Free(SheepCard card) => !CreatAnimalCard.instance.card_item_list.SelectMany(l => l).Any(o =>
        o._layer > card._layer && o.sheep_card != null && !o.in_slot && Mathf.Abs(o.pos_x - card.pos_x) < 6.5f && Mathf.Abs(o.pos_y - card.pos_y) < 6.5f);

    const string Board = "Bottom/com_arrow_game/view_container_parent/panel/";

    static int Hearts() => Enumerable.Range(1, 3).Count(i => ToolkitDebug.Find("Bottom/com_arrow_game/HeartsPanel/xin_" + i).visible);

    // The arrow board is the lobby when the server's gift switch (is_magic) is on: the board of the saved level.
    static void OpenArrowBoard(int level)
    {
        Lobby();
        CloseArrowBoard();
        GameHelper.SetLevel(level);
        GameHelper.GetLoginModel().IsMagic = true;
        // What a start on the gift side runs first (its first cash-out order, which the result screen's wheel needs).
        EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.Game_StartBefore, null);
        UIEventType.Instance.Dispatch(UiMessageIds.ArrowGameUI_Open, null);
        Assert.Equal($"Level {level}", ((TextLabel)ToolkitDebug.Find("Bottom/com_arrow_game/text_level")).shownText);
        Assert.Equal(3, Hearts());
    }

    static void CloseArrowBoard()
    {
        Wait(0.5f); // a small-reward popup comes 0.25 s after a cleared arrow
        UIEventType.Instance.Dispatch(UiMessageIds.ArrowGameResultUI_Close, null);
        UIEventType.Instance.Dispatch(UiMessageIds.ArrowGameUI_Close, null);
        GameHelper.GetLoginModel().IsMagic = false;
    }

    static bool ArrowsLeft()
    {
        var panel = (UiComponent)ToolkitDebug.Find(Board.TrimEnd('/'));
        return Enumerable.Range(0, panel.numChildren).Any(i => panel.GetChildAt(i).name.StartsWith("Arrow_"));
    }

    // Taps a free arrow and lets it slide out; the small-reward popup that may follow a cleared arrow is claimed.
    static void TapFreeArrow(int id)
    {
        Tap(Board + "Arrow_" + id);
        Wait(2f);
        Assert.Null(ToolkitDebug.Find(Board + "Arrow_" + id));
        if (ArrowsLeft() && ToolkitDebug.Find("Popup/com_end") != null)
        {
            Tap("Popup/com_end/btn_claim");
            Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_end") == null, 10f));
        }
    }

    // Level 2's arrow 1 is blocked by arrow 2; cleared in order the board is won, the
    // level goes up by one and the claim pays the tickets shown.
    [Fact]
    public void ArrowLevelPlayedByTapsIsWonAndItsClaimPays()
    {
        OpenArrowBoard(2);
        Tap(Board + "Arrow_1");
        Wait(1f);
        Assert.NotNull(ToolkitDebug.Find(Board + "Arrow_1"));
        Assert.Equal(2, Hearts());
        TapFreeArrow(2);
        TapFreeArrow(1);
        Assert.Equal(1, ((UiComponent)ToolkitDebug.Find("Popup/com_end")).GetController("win_lose").selectedIndex);
        Assert.Equal(3, GameHelper.GetLevel());
        decimal tickets = GameData.Ticket.Value;
        Tap("Popup/com_end/btn_claim");
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_end") == null, 10f));
        Assert.True(GameData.Ticket.Value > tickets);
        Assert.Equal("Level 3", ((TextLabel)ToolkitDebug.Find("Bottom/com_arrow_game/text_level")).shownText);
        CloseArrowBoard();
    }

    // Level 3's arrows 1, 3 and 4 are all blocked: each costs one heart (a second tap costs none),
    // the third heart loses the level, and the free revive gives the three hearts back.
    [Fact]
    public void ThreeBlockedArrowsLoseTheLevelAndTheFreeReviveRestoresTheHearts()
    {
        OpenArrowBoard(3);
        GameData.ArrowResultLevel.Value = 1;
        Tap(Board + "Arrow_1");
        Wait(1f);
        Tap(Board + "Arrow_1");
        Wait(1f);
        Assert.Equal(2, Hearts());
        Tap(Board + "Arrow_3");
        Wait(1f);
        Assert.Null(ToolkitDebug.Find("Popup/com_end"));
        Tap(Board + "Arrow_4");
        Wait(1f);
        Assert.Equal(2, ((UiComponent)ToolkitDebug.Find("Popup/com_end")).GetController("win_lose").selectedIndex);
        Assert.Equal(3, GameHelper.GetLevel());
        Tap("Popup/com_end/com_arrow_end/btn_watchAd");
        Assert.Null(ToolkitDebug.Find("Popup/com_end"));
        Assert.Equal(3, Hearts());
        Assert.Equal(0, GameData.ArrowResultLevel.Value);
        CloseArrowBoard();
    }

    // The board drags under one finger: InputHelper reads the touches (XInput) and the container follows.
    [Fact]
    public void OneFingerDragMovesTheBoard()
    {
        OpenArrowBoard(1);
        var panel = ToolkitDebug.Find(Board.TrimEnd('/'));
        float x = panel.x, y = panel.y;
        var at = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Input.SimulateTouch(TouchPhase.Began, at);
        EngineLoop.Tick();
        Input.SimulateTouch(TouchPhase.Moved, at + new Vector2(100, 50));
        EngineLoop.Tick();
        Input.SimulateTouch(TouchPhase.Ended, at + new Vector2(100, 50));
        EngineLoop.Tick();
        Assert.Equal(x + 100, panel.x, 1);
        Assert.Equal(y - 50, panel.y, 1); // screen y grows upward, the view's downward
        CloseArrowBoard();
    }

    // The hint (after an ad) points at the one free arrow and then cools down; the clear tool
    // (after an ad) takes away a blocked arrow without costing a heart.
    [Fact]
    public void HintPointsAtAFreeArrowAndClearRemovesABlockedOne()
    {
        OpenArrowBoard(3);
        Tap("Bottom/com_arrow_game/com_bottom/btn_hint");
        Tap("Popup/com_tips/btn_watch");
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_tips") == null, 2f));
        var finger = ToolkitDebug.Find(Board + "com_finger");
        Assert.True(finger.visible);
        Assert.Equal(ToolkitDebug.Find(Board + "Arrow_2").x - 20, finger.x);
        Tap("Bottom/com_arrow_game/com_bottom/btn_hint");
        Assert.False(ToolkitDebug.Tap("Popup/com_tips/btn_watch"));
        Tap("Popup/com_tips/btn_close");
        Tap("Bottom/com_arrow_game/com_bottom/btn_clear");
        Tap("Popup/com_tips/btn_watch");
        Tap(Board + "Arrow_1");
        Assert.Null(ToolkitDebug.Find(Board + "Arrow_1"));
        Assert.Equal(3, Hearts());
        CloseArrowBoard();
    }

    // The multiplier wheel is free while LargeRewardNum is under FreeClaims, and pays the
    // award times the multiplier it stops on; after that it asks for an ad first.
    [Fact]
    public void MultiplierWheelIsFreeFirstThenNeedsAnAd()
    {
        SaveManager.GetSaveObject().LargeRewardNum = ConfigManager.GetCommonConf().FreeClaims - 1;
        OpenArrowBoard(1);
        TapFreeArrow(1);
        TapFreeArrow(2);
        Assert.Equal(1, ((GetButton)ToolkitDebug.Find("Popup/com_end/btn_mult")).state.selectedIndex);
        decimal tickets = GameData.Ticket.Value;
        Tap("Popup/com_end/btn_mult");
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_end") == null, 30f));
        Assert.True(GameData.Ticket.Value > tickets);
        Assert.Equal(ConfigManager.GetCommonConf().FreeClaims, SaveManager.GetSaveObject().LargeRewardNum);
        TapFreeArrow(2);
        TapFreeArrow(1);
        Assert.Equal(0, ((GetButton)ToolkitDebug.Find("Popup/com_end/btn_mult")).state.selectedIndex);
        tickets = GameData.Ticket.Value;
        Tap("Popup/com_end/btn_mult");
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_end") == null, 30f));
        Assert.True(GameData.Ticket.Value > tickets);
        CloseArrowBoard();
    }

    // Level 3 lost with the free revive used: three blocked taps cost the three hearts.
    static void LoseLevelThree()
    {
        OpenArrowBoard(3);
        GameData.ArrowResultLevel.Value = 0;
        Tap(Board + "Arrow_1");
        Tap(Board + "Arrow_3");
        Tap(Board + "Arrow_4");
        Wait(1f);
    }

    // Restart on a loss's result closes it and deals the level again with three hearts.
    [Fact]
    public void RestartOnALossClosesTheResultAndDealsTheLevelAgain()
    {
        LoseLevelThree();
        Tap("Popup/com_end/btn_restart");
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_end") == null, 2f));
        Assert.Equal(3, Hearts());
        Assert.NotNull(ToolkitDebug.Find(Board + "Arrow_4"));
        CloseArrowBoard();
    }

    // A lost level with the free revive used offers retry; back from it deals the same
    // level again with three hearts and the free revive back.
    [Fact]
    public void RetryAfterALossDealsTheLevelAgain()
    {
        LoseLevelThree();
        Assert.Equal(0, ((ClaimButton2)ToolkitDebug.Find("Popup/com_end/com_arrow_end/btn_watchAd")).state.selectedIndex);
        Tap("Popup/com_end/com_arrow_end/btn_restart");
        Tap("Popup/com_arrow_end_again/btn_back");
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_arrow_end_again") == null, 2f));
        Assert.Equal(3, Hearts());
        Assert.NotNull(ToolkitDebug.Find(Board + "Arrow_4"));
        Assert.Equal(1, GameData.ArrowResultLevel.Value);
        Assert.Equal(3, GameHelper.GetLevel());
        CloseArrowBoard();
    }

    // A loss's result, and the one retry's revive opens, are in the loss state; their multiplier
    // wheel pays the claim button's award times the rate its landing slot (Slot4) shows when it
    // stops, and the result closes.
    [Fact]
    public void LossResultsWheelPaysWithOrWithoutRevive()
    {
        foreach (bool revive in new[] { false, true })
        {
            LoseLevelThree();
            if (revive)
            {
                Tap("Popup/com_end/com_arrow_end/btn_restart");
                Tap("Popup/com_arrow_end_again/btn_revive");
                Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_end") != null, 2f));
            }
            Assert.Equal(2, ((UiComponent)ToolkitDebug.Find("Popup/com_end")).GetController("win_lose").selectedIndex);
            GameHelper.SetCloseResult(true); // the claim gate is open on a gift-side start (the card-match end screen shuts it)
            decimal tickets = GameData.Ticket.Value;
            decimal award = Amount(ToolkitDebug.Find("Popup/com_end/btn_claim").text);
            Tap("Popup/com_end/btn_mult");
            decimal rate = 0;
            Assert.True(GameBoot.RunUntil(() =>
            {
                if (rate == 0 && GameData.Ticket.Value != tickets)
                    rate = Amount(ToolkitDebug.Find("Popup/com_end/wheel/wheel_/Slot4/text_rate").text);
                return ToolkitDebug.Find("Popup/com_end") == null;
            }, 30f), revive ? "revive" : "loss");
            Assert.True(rate > 0);
            Assert.InRange(GameData.Ticket.Value - tickets, award * rate - 0.01m * rate, award * rate + 0.01m * rate);
            CloseArrowBoard();
        }
    }

    static decimal Amount(string text) =>
        decimal.Parse(System.Text.RegularExpressions.Regex.Match(text, @"[0-9]+(\.[0-9]+)?").Value, System.Globalization.CultureInfo.InvariantCulture);

    // Past MultiModal (level 6) on the gift side, play opens the four cards; the free card's
    // one refresh swaps its picture, and picking it saves the level's LevelInfo.
    [Fact]
    public void NextLevelCardsRefreshTheFreeOneAndPickingItSavesTheLevelInfo()
    {
        Lobby();
        GameHelper.SetLevel(6);
        GameData.LevelUnlockListNew.Value.RemoveAll(info => info.level_ == 6);
        GameHelper.GetLoginModel().IsMagic = true;
        Tap("Normal/com_hall/btn_play");
        const string Cards = "Popup/com_unlockLevelNew/";
        Assert.NotNull(ToolkitDebug.Find(Cards + "Item0"));
        Tap(Cards + "Item0/btn_unlock");
        Assert.False(ToolkitDebug.Find(Cards + "Item0").visible);
        Tap(Cards + "item_0_re/btn_skip");
        GameHelper.GetLoginModel().IsMagic = false;
        Assert.Null(ToolkitDebug.Find("Popup/com_unlockLevelNew"));
        var info = GameData.LevelUnlockListNew.Value.Last();
        Assert.Equal((6, 0), (info.level_, info.type));
        Assert.Equal(1, PlayerPrefs.GetInt("unlock_refresh", 1));
    }

    // The special card costs its gold: refused with too little, paid and saved with enough.
    [Fact]
    public void SpecialCardNeedsItsGold()
    {
        Lobby();
        GameHelper.SetLevel(7);
        GameData.LevelUnlockSpecial.Value = -1;
        PlayerPrefs.SetInt("Spec_Alubum", -1);
        UIEventType.Instance.Dispatch(UiMessageIds.UnlockLevelNewUI_Open, null);
        const string Special = "Popup/com_unlockLevelNew/Item2/btn_unlock";
        Assert.Equal("300", ToolkitDebug.Find(Special).text);
        int saved = GameData.LevelUnlockListNew.Value.Count;
        GameData.Coin.Value = 299;
        Tap(Special);
        Assert.Equal(299, GameData.Coin.Value);
        Assert.Equal(saved, GameData.LevelUnlockListNew.Value.Count);
        UIEventType.Instance.Dispatch(UiMessageIds.BuygoldUI_Close, null);
        GameData.Coin.Value = 300;
        Tap(Special);
        Assert.Equal(0, GameData.Coin.Value);
        Assert.Equal((7, 2), (GameData.LevelUnlockListNew.Value.Last().level_, GameData.LevelUnlockListNew.Value.Last().type));
        // With no pick saved the card shows the first special album, and that is the one recorded.
        Assert.Equal(0, GameData.LevelUnlockListNew.Value.Last().config_index);
        Wait(2f); // the level banner that follows runs out
    }

    // A special level (LevelUnlock rows 3 and 7) unlocks into LevelUnlockList by its gold,
    // or by an ad on its watch button.
    [Fact]
    public void SpecialLevelUnlocksByGoldOrAnAd()
    {
        Lobby();
        GameData.LevelUnlockList.Value.RemoveAll(l => l == 3 || l == 7);
        UIEventType.Instance.Dispatch(UiMessageIds.UnlockLevelUI_Open, 3);
        GameData.Coin.Value = 250;
        Tap("Popup/com_unlockLevel/btn_pay");
        Assert.Null(ToolkitDebug.Find("Popup/com_unlockLevel"));
        Assert.Equal(50, GameData.Coin.Value);
        Assert.Contains(3, GameData.LevelUnlockList.Value);
        UIEventType.Instance.Dispatch(UiMessageIds.UnlockLevelUI_Open, 7);
        Tap("Popup/com_unlockLevel/btn_watch");
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_unlockLevel") == null, 5f));
        Assert.Contains(7, GameData.LevelUnlockList.Value);
    }

    // Fills the bar, keeping off threes where it can, until the continue popup.
    static void FillBar()
    {
        var board = CreatAnimalCard.instance.card_item_list.SelectMany(l => l).ToList();
        for (int moves = 0; moves < 20 && ToolkitDebug.Find("Popup/com_choose") == null; moves++)
        {
            var inBar = board.Where(c => c.sheep_card != null && c.in_slot).ToList();
            var free = board.Where(c => c.sheep_card != null && !c.in_slot && (c.is_out || Free(c)));
            TapCard(free.OrderBy(c => inBar.Count(b => b.card_type == c.card_type) < 2 ? 0 : 1).ThenBy(c => inBar.Count(b => b.card_type == c.card_type)).First());
        }
        Assert.NotNull(ToolkitDebug.Find("Popup/com_choose"));
    }

    // A full bar offers a continue: for RevivalCoins it sets three cards aside and play goes on;
    // the next time only the ad is left, and giving up shows the loss and restart deals the level again.
    [Fact]
    public void FullCardBarContinuesForGoldThenGivingUpLosesAndRestartDealsAgain()
    {
        Lobby();
        GameHelper.SetLevel(5); // eight kinds of card: the bar fills before threes are forced
        GameHelper.SetLevelstate(3);
        Tap("Normal/com_hall/btn_play");
        Wait(1f);
        FillBar();
        int cost = ConfigManager.GetCommonConf().RevivalCoins;
        GameData.Coin.Value = cost;
        Tap("Popup/com_choose/btn_gold_buy");
        Assert.Null(ToolkitDebug.Find("Popup/com_choose"));
        Assert.Equal(0, GameData.Coin.Value);
        Assert.Equal(4, CreatAnimalCard.instance.card_item_list.Sum(l => l.Count(c => c.in_slot)));
        FillBar();
        Assert.Equal(2, GameHelper.GetLevelstate()); // the continue is now by ad only
        Tap("Popup/com_choose/btn_thanks");
        Assert.Equal(0, ((UiComponent)ToolkitDebug.Find("Popup/com_newend")).GetController("win_lose").selectedIndex);
        int lost = ServerFixture.Requests("game/settleUp").Split("\"pass\\\": false").Length;
        Tap("Popup/com_newend/btn_restart");
        Wait(2f);
        Assert.True(GameBoot.RunUntil(() => { System.Threading.Thread.Sleep(10); return ServerFixture.Requests("game/settleUp").Split("\"pass\\\": false").Length > lost; }, 5f), "loss settled");
        Assert.Null(ToolkitDebug.Find("Popup/com_newend"));
        Assert.Equal(5, GameHelper.GetLevel());
        Assert.Equal(3, GameHelper.GetLevelstate());
        Assert.Equal(54, CreatAnimalCard.instance.card_item_list.Sum(l => l.Count(c => c.sheep_card != null && !c.in_slot)));
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ExitGame, null);
    }

    // The board's menu leads home: the board and its cards close, the lobby shows the coins and
    // level of that moment, and play deals the board again.
    [Fact]
    public void BoardMenuHomeGoesBackToTheLobby()
    {
        Lobby();
        Tap("Normal/com_hall/btn_play");
        Tap("Bottom/com_game/btn_game_menu");
        GameData.Coin.Value += 7;
        Tap("Popup/com_setting/btn_back_home");
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Normal/com_hall") != null, 5f));
        Assert.Null(ToolkitDebug.Find("Bottom/com_game"));
        Assert.Null(GameObject.Find("1-0"));
        Assert.Equal(GameHelper.Get101Str(GameData.Coin.Value), ToolkitDebug.Find("Normal/com_hall/btn_gold/text_gold").text);
        Assert.Equal(Localization.GetContentParams("level", GameHelper.GetLevel()), ToolkitDebug.Find("Normal/com_hall/btn_play/text_lv").text);
        Tap("Normal/com_hall/btn_play");
        Assert.NotNull(ToolkitDebug.Find("Bottom/com_game"));
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ExitGame, null);
    }

    // Play in the card-match lobby deals level 1's board (two layers of nine); taps on
    // uncovered cards clear it, the win is settled up with the server (game/settleUp), and
    // the claim pays the coins shown, the level goes up by one and the next board is dealt.
    [Fact]
    public void CardMatchBoardFromTheLobbyPlaysToItsEnd()
    {
        Lobby();
        GameHelper.SetLevel(1);
        Random.InitState(1); // the same deal every run
        Tap("Normal/com_hall/btn_play");
        Assert.NotNull(ToolkitDebug.Find("Bottom/com_game"));
        Wait(1f);
        int exp = GameHelper.GetGameExp();
        var board = CreatAnimalCard.instance.card_item_list;
        Assert.Equal(18, board.Sum(layer => layer.Count));
        // Tap the uncovered card whose kind has most cards in the bar, until an end screen opens.
        for (int moves = 0; moves < 30 && ToolkitDebug.Find("Popup/com_newend") == null && ToolkitDebug.Find("Popup/com_choose") == null; moves++)
        {
            var left = board.SelectMany(l => l).Where(c => c.sheep_card != null && !c.in_slot && Free(c)).ToList();
            var inBar = board.SelectMany(l => l).Where(c => c.sheep_card != null && c.in_slot).ToList();
            TapCard(left.OrderByDescending(c => inBar.Count(s => s.card_type == c.card_type)).First());
        }
        Assert.NotNull(ToolkitDebug.Find("Popup/com_newend"));
        Assert.True(board.All(l => l.All(c => c.sheep_card == null)));
        Assert.Equal(exp + 18, GameHelper.GetGameExp()); // the pass's experience
        Assert.Contains("\"pass\\\": true", ServerFixture.Requests("game/settleUp"));
        int level = GameHelper.GetLevel(), coins = GameData.Coin.Value;
        Wait(1f);
        int award = int.Parse(ToolkitDebug.Find("Popup/com_newend/btn_claim").text);
        Tap("Popup/com_newend/btn_claim");
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_newend") == null, 10f));
        Assert.Equal(coins + award, GameData.Coin.Value);
        Assert.Equal(level + 1, GameHelper.GetLevel());
        // The level banner deals the next level's board: one layer (nine cards) more.
        Wait(2f);
        Assert.Equal(27, CreatAnimalCard.instance.card_item_list.Sum(layer => layer.Count));
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ExitGame, null);
    }

    // The picks are chosen once the config is loaded. Past level 6 a won board's continue
    // opens the choice; the free card saves its picture, and the next win's claim shows it and goes on to level 7.
    [Fact]
    public void FreeCardAtLevelSixIsClaimedThroughToLevelSeven()
    {
        Lobby();
        GameHelper.SetLevel(6);
        GameData.LevelUnlockListNew.Value.RemoveAll(info => info.level_ >= 6);
        Tap("Normal/com_hall/btn_play");
        // What the board sends when it is cleared (RainPlayPanel.CheckEnd).
        void Win() => UIEventType.Instance.Dispatch(UiMessageIds.NewEndUI_Open, new LevelResult { IsWin = true, IsLevelSuccess = true, ch_number = 10, boost_array = GameHelper.GetRewardBoost(2), level = GameHelper.GetLevel() });
        Win();
        Tap("Popup/com_newend/btn_continue");
        int pick = GameData.LevelUnlockFree.Value;
        Assert.InRange(pick, 0, ConfigManager.GetFreeImageConfig().Count - 1);
        Tap("Popup/com_unlockLevelNew/Item0/btn_skip");
        Assert.Equal((6, 0, pick), (GameData.LevelUnlockListNew.Value.Last().level_, GameData.LevelUnlockListNew.Value.Last().type, GameData.LevelUnlockListNew.Value.Last().config_index));
        Wait(2f); // the level banner deals the board again
        Win();
        Tap("Popup/com_newend/btn_claim");
        Assert.True(GameBoot.RunUntil(() => ToolkitDebug.Find("Popup/com_newend") == null, 10f));
        Assert.Equal(7, GameHelper.GetLevel());
        Assert.InRange(PlayerPrefs.GetInt("Free_Alubum_0", -1), 0, ConfigManager.GetFreeImageConfig().Count - 1); // the next picks
        Wait(2f);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ExitGame, null);
    }
}
