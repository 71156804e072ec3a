using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Card-match mode, played when the gift switch is off. CreatAnimalCard deals layered cards for
/// the level; a tapped card (card_click) that no higher card covers goes to the slot bar next to
/// its kind, and three of a kind there vanish. An empty board wins (NewEndUI); a full bar loses
/// (ChoosePropUI offers a continue, which puts three slot cards aside). The props undo the last
/// move, shuffle the board and put three slot cards aside; reset_game deals the next board.
/// </summary>
public class RainPlayPanel : UIBase
{
    // World units on the game camera: card spacing, and the rows of the slot bar and set-aside cards.
    private const float CardSize = 6.5f;
    private const float SlotY = -30f;
    private const float AsideY = -22f;

    private GameView view;
    private CreatAnimalCard board;
    private List<List<SheepCard>> cards = new List<List<SheepCard>>();
    private readonly List<SheepCard> slot = new List<SheepCard>();
    private readonly List<SheepCard> aside = new List<SheepCard>();
    private SheepCard lastMoved;
    private bool isOver;

    public RainPlayPanel(RainPlayPanel2 controller) : base(controller)
    {
        uiName = "RainPlayUI";
    }

    private int SlotMax => SaveManager.GetSaveObject().have_slot ? 8 : 7;

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_Game_04";
        config.assetName = "com_game";
        config.layerType = UILayer.Bottom;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = false;
    }

    protected override void BindView()
    {
        view = baseUI as GameView;
    }

    protected override void RegisterListeners()
    {
        var game = EventDispatcher<GameEventGroup, uint, object>.Instance;
        game.AddListener(GameMessageIds.card_click, OnCardClick);
        game.AddListener(GameMessageIds.reset_game, Deal);
        game.AddListener(GameMessageIds.Remake_state, OnContinue);
        game.AddListener(GameMessageIds.Slot_refresh, RefreshTop);
        game.AddListener(GameMessageIds.Sheep_item_refresh, RefreshTop);
        game.AddListener(GameMessageIds.Gold_refresh, RefreshTop);
        game.AddListener(GameMessageIds.Update101, RefreshTop);
        game.AddListener(GameMessageIds.sendLog, SendLog);
    }

    protected override void UnregisterListeners()
    {
        var game = EventDispatcher<GameEventGroup, uint, object>.Instance;
        game.RemoveListener(GameMessageIds.card_click, OnCardClick);
        game.RemoveListener(GameMessageIds.reset_game, Deal);
        game.RemoveListener(GameMessageIds.Remake_state, OnContinue);
        game.RemoveListener(GameMessageIds.Slot_refresh, RefreshTop);
        game.RemoveListener(GameMessageIds.Sheep_item_refresh, RefreshTop);
        game.RemoveListener(GameMessageIds.Gold_refresh, RefreshTop);
        game.RemoveListener(GameMessageIds.Update101, RefreshTop);
        game.RemoveListener(GameMessageIds.sendLog, SendLog);
    }

    protected override void OnShow(object args)
    {
        // CreatAnimalCard draws on the scene's game camera.
        if (GameObject.Find("GameCamera") == null)
        {
            new GameObject("GameCamera").AddComponent<Camera>();
        }
        board = CreatAnimalCard.instance != null ? CreatAnimalCard.instance : new GameObject("CardBoard").AddComponent<CreatAnimalCard>();
        ButtonUtil.SetClick(view.btn_back, () => UseProp((int)RewardKind.undo, Undo), false, true);
        ButtonUtil.SetClick(view.btn_refresh, () => UseProp((int)RewardKind.refresh, Shuffle), false, true);
        ButtonUtil.SetClick(view.btn_remove, () => UseProp((int)RewardKind.move_out, PutAside), false, true);
        ButtonUtil.SetClick(view.btn_add, () => UIDispatcher.Dispatch(UiMessageIds.BuyslotUI_Open, null), false, true);
        ButtonUtil.SetClick(view.btn_game_menu, () => UIDispatcher.Dispatch(UiMessageIds.MenuUI_Open, 1), false, true);
        ButtonUtil.SetClick(view.btn_gold, () => UIDispatcher.Dispatch(UiMessageIds.BuygoldUI_Open, null), false, true);
        ButtonUtil.SetClick(view.btn_pass, () => UIDispatcher.Dispatch(UiMessageIds.PassViewUI_Open, null), false, true);
        ButtonUtil.SetClick(view.btn_noads, () => UIDispatcher.Dispatch(UiMessageIds.LuckyPackUI_Open, true), false, true);
        ButtonUtil.SetClick(view.btn_three_day, () => UIDispatcher.Dispatch(UiMessageIds.ThreeDaysGiftUI_Open, null), false, true);
        setBtnAds();
        Deal();
    }

    protected override void OnHide()
    {
        ClearBoard();
    }

    /// <summary>
    /// The no-ads button stays until both the starter gift and the ad removal are bought.
    /// </summary>
    public void setBtnAds()
    {
        var save = SaveManager.GetSaveObject();
        view.btn_noads.visible = !(save.is_get_removead && save.is_get_packreward);
    }

    private void RefreshTop(object data = null)
    {
        view.com_stage.text_level.text = GameHelper.GetLevel().ToString();
        view.btn_gold.GetChild("text_gold").text = GameHelper.Get101Str((decimal)GameHelper.GetGoldNumber());
        view.btn_add.visible = !SaveManager.GetSaveObject().have_slot;
        // Item ids are RewardKind values; the buttons' own prop pages are ordered differently.
        foreach (var (prop, page, itemId) in new[] { (view.btn_back, PropButton.Prop_back, RewardKind.undo), (view.btn_refresh, PropButton.Prop_refresh, RewardKind.refresh), (view.btn_remove, PropButton.Prop_remove, RewardKind.move_out) })
        {
            int count = GameHelper.GetItemNumber((int)itemId);
            prop.prop.selectedIndex = page;
            prop.number_text.text = count.ToString();
            prop.img_add.visible = count <= 0;
        }
    }

    // Layer k is a 3x3 grid, every other layer shifted half a card so it covers four cards below.
    private void Deal(object args = null)
    {
        if (isOver && slot.Count >= SlotMax)
        {
            SendLog(false);
        }
        ClearBoard();
        int level = GameHelper.GetLevel();
        int layers = Mathf.Clamp(level + 1, 2, 6);
        var map = new List<List<Vector2>>();
        for (int k = 0; k < layers; k++)
        {
            float shift = k % 2 * CardSize / 2;
            var positions = new List<Vector2>();
            for (int i = 0; i < 9; i++)
            {
                positions.Add(new Vector2((i % 3 - 1) * CardSize + shift, (1 - i / 3) * CardSize + 8 + shift));
            }
            map.Add(positions);
        }
        var save = SaveManager.GetSaveObject();
        save.card_layer = layers;
        save.all_card_numbers = layers * 3;
        save.start_time = GameHelper.GetNowTime(false);
        save.clear_number = 0;
        cards = board.CreatCardNew(layers * 3, Mathf.Min(level + 3, 14), layers, 0, map, new List<Vector2>(), new List<Vector2>());
        RefreshTop();
    }

    private void ClearBoard()
    {
        foreach (var layer in cards)
        {
            foreach (var card in layer)
            {
                if (card.sheep_card != null) UnityEngine.Object.Destroy(card.sheep_card);
            }
        }
        cards.Clear();
        slot.Clear();
        aside.Clear();
        lastMoved = null;
        isOver = false;
    }

    // The card name is "layer-index".
    private void OnCardClick(object args)
    {
        string[] key = ((string)args).Split('-');
        var card = cards[int.Parse(key[0])][int.Parse(key[1])];
        if (isOver || card.sheep_card == null || card.in_slot || slot.Count >= SlotMax || !card.is_out && IsCovered(card))
        {
            return;
        }
        aside.Remove(card);
        card.is_out = false;
        card.in_slot = true;
        int at = slot.FindLastIndex(c => c.card_type == card.card_type) + 1;
        slot.Insert(at == 0 ? slot.Count : at, card);
        lastMoved = card;
        var same = slot.FindAll(c => c.card_type == card.card_type);
        if (same.Count >= 3)
        {
            foreach (var c in same)
            {
                slot.Remove(c);
                board.creatSpine(1, c.sheep_card.transform.position);
                UnityEngine.Object.Destroy(c.sheep_card);
                c.sheep_card = null;
                c.in_slot = false;
            }
            lastMoved = null;
            SaveManager.GetSaveObject().clear_number += same.Count;
            GameData.GameExperience.Value += same.Count; // the pass counts cleared cards
        }
        LayoutBar();
        CheckEnd();
    }

    private bool IsCovered(SheepCard card)
    {
        for (int k = card._layer + 1; k < cards.Count; k++)
        {
            foreach (var other in cards[k])
            {
                if (other.sheep_card != null && !other.in_slot && !other.is_out &&
                    Mathf.Abs(other.pos_x - card.pos_x) < CardSize && Mathf.Abs(other.pos_y - card.pos_y) < CardSize)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private void LayoutBar()
    {
        for (int i = 0; i < slot.Count; i++)
        {
            slot[i].sheep_card.transform.position = new Vector3((i - 3) * CardSize, SlotY, 100);
        }
        for (int i = 0; i < aside.Count; i++)
        {
            aside[i].sheep_card.transform.position = new Vector3((i - 1) * CardSize, AsideY, 100);
        }
    }

    private void CheckEnd()
    {
        if (slot.Count == 0 && aside.Count == 0 && cards.TrueForAll(layer => layer.TrueForAll(c => c.sheep_card == null)))
        {
            isOver = true;
            float[] reward = GameHelper.GetRewardValue(2);
            var result = new LevelResult();
            result.IsWin = true;
            result.ch_number = reward[0];
            result.rate = (int)reward[1];
            result.IsLevelSuccess = true;
            result.IsH5Reward = false;
            result.boost_array = GameHelper.GetRewardBoost(2);
            result.level = GameHelper.GetLevel();
            SendLog(true);
            UIDispatcher.Dispatch(UiMessageIds.NewEndUI_Open, result);
        }
        else if (slot.Count >= SlotMax)
        {
            isOver = true;
            UIDispatcher.Dispatch(UiMessageIds.ChoosePropUI_Open, null);
        }
    }

    // Reports the round (game/settleUp): a win when the board empties, a given-up loss (a full bar) when the
    // board is dealt again, and a loss that an arrow-side result screen sends as sendLog.
    private void SendLog(object pass)
    {
        var save = SaveManager.GetSaveObject();
        GameServerApi.SettleUp(GameHelper.gameType, new LevelProgressData
        {
            BeginTime = (int)save.start_time,
            EndTime = (int)GameHelper.GetNowTime(false),
            ItemCosts = save.usePropsNum,
            Layer = save.card_layer,
            Level = GameHelper.GetLevel(),
            Pass = (bool)pass,
            RemoveItem = save.clear_number,
            TotalItem = save.all_card_numbers * 3,
        });
    }

    // A bought continue clears room in the bar.
    private void OnContinue(object args)
    {
        isOver = false;
        PutAside();
    }

    // Uses one of the item when the prop has something to act on; with none left the shop opens.
    private void UseProp(int itemId, Func<bool> use)
    {
        if (isOver)
        {
            return;
        }
        if (GameHelper.GetItemNumber(itemId) <= 0)
        {
            UIDispatcher.Dispatch(UiMessageIds.SheepwindowUI_Open, itemId);
            return;
        }
        if (use())
        {
            GameHelper.AddItemNumber(itemId, -1);
            SaveManager.GetSaveObject().usePropsNum[itemId]++;
            SaveManager.SaveDataFunc();
            RefreshTop();
        }
    }

    private bool Undo()
    {
        if (lastMoved == null || !slot.Remove(lastMoved))
        {
            return false;
        }
        lastMoved.in_slot = false;
        lastMoved.sheep_card.transform.position = new Vector3(lastMoved.pos_x, lastMoved.pos_y, 400 - lastMoved._layer);
        lastMoved = null;
        LayoutBar();
        return true;
    }

    // Cards left on the board swap places within their layer.
    private bool Shuffle()
    {
        foreach (var layer in cards)
        {
            var left = layer.FindAll(c => c.sheep_card != null && !c.in_slot && !c.is_out);
            for (int i = left.Count - 1; i > 0; i--)
            {
                var a = left[i];
                var b = left[UnityEngine.Random.Range(0, i + 1)];
                (a.pos_x, b.pos_x) = (b.pos_x, a.pos_x);
                (a.pos_y, b.pos_y) = (b.pos_y, a.pos_y);
                (a.sheep_card.transform.position, b.sheep_card.transform.position) = (b.sheep_card.transform.position, a.sheep_card.transform.position);
            }
        }
        return true;
    }

    private bool PutAside()
    {
        if (slot.Count == 0)
        {
            return false;
        }
        int count = Mathf.Min(3, slot.Count);
        foreach (var card in slot.GetRange(0, count))
        {
            card.in_slot = false;
            card.is_out = true;
            aside.Add(card);
        }
        slot.RemoveRange(0, count);
        lastMoved = null;
        LayoutBar();
        return true;
    }
}
