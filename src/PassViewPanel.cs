using System.Collections.Generic;

/// <summary>
/// Season pass screen: one row per PassportRewardConfig tier with its free and paid reward. Tiers
/// up to the pass level can be claimed; paid rewards need the pass, which PassunlockUI sells.
/// Reward type 0 is gold and types 1 to 3 are the items 0 to 2.
/// </summary>
public class PassViewPanel : UIBase
{
    private PassView view;
    private List<PassportRewardConfig> configs;

    public PassViewPanel(PassViewController controller) : base(controller)
    {
        uiName = "PassViewUI";
    }

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_Pass_14";
        config.assetName = "com_pass_view";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    protected override void BindView()
    {
        view = baseUI as PassView;
    }

    // A bought pass grants its rewards and refreshes the gold (RainPlayPanel2).
    protected override void RegisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Gold_refresh, RefreshView);
    }

    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Gold_refresh, RefreshView);
    }

    protected override void OnShow(object args)
    {
        configs = ConfigManager.GetConfig<PassportRewardConfig>();
        ButtonUtil.SetClick(view.close, CtrlCloseUI, false, true);
        ButtonUtil.SetClick(view.btn_recive, ClaimAll, false, true);
        ButtonUtil.SetClick(view.btn_tips, OpenUnlock, false, true);
        ButtonUtil.SetClick(view.gold, () => UIDispatcher.Dispatch(UiMessageIds.BuygoldUI_Open, null), false, true);
        view.list_panel.pass_list.itemRenderer = RenderItem;
        RefreshView();
    }

    private void RefreshView(object data = null)
    {
        int level = GameHelper.GetBattleLv();
        int exp = GameHelper.GetGameExp();
        int need = configs[System.Math.Min(level, configs.Count - 1)].Eliminating_quantity;
        view.text_level.text = level.ToString();
        view.progress_pass.value = need > 0 ? System.Math.Min(100.0, exp * 100.0 / need) : 100.0;
        view.progress_pass.text_num.text = exp + "/" + need;
        view.gold.GetChild("text_gold").text = GameHelper.Get101Str((decimal)GameHelper.GetGoldNumber());
        view.btn_recive.visible = SaveManager.HasClaimableBattlePassReward();
        view.list_panel.pass_list.numItems = configs.Count;
    }

    private void RenderItem(int index, ListItemBase obj)
    {
        var item = (PassSlotItem)obj;
        var conf = configs[index];
        int tier = index + 1;
        bool reached = GameHelper.GetBattleLv() >= tier;
        var save = SaveManager.GetSaveObject();
        item.index_text.text = tier.ToString();
        item.is_full.selectedIndex = reached ? 1 : 0;
        SetAward(item.free_item, 0, conf.Free_rewards_type, conf.Free_rewards_num, reached, true, save.battle_pass_freelist, tier);
        SetAward(item.pay_item, 1, conf.Paid_rewards_type, conf.Paid_rewards_num, reached, save.is_get_battlepass, save.battle_pass_paylist, tier);
    }

    // state: 0 not reached, 1 claimable, 2 claimed, 3 needs the pass.
    private void SetAward(PassAwardItem award, int track, int type, int num, bool reached, bool unlocked, List<int> claimed, int tier)
    {
        award.type.selectedIndex = track;
        award.number_text.text = num.ToString();
        award.state.selectedIndex = claimed.Contains(tier) ? 2 : !unlocked ? 3 : reached ? 1 : 0;
        ButtonUtil.SetClick(award.btn_claim, () =>
        {
            if (award.state.selectedIndex == 3)
            {
                OpenUnlock();
            }
            else if (award.state.selectedIndex == 1)
            {
                Claim(claimed, tier, type, num);
                Saved();
            }
        }, false, true);
    }

    private void ClaimAll()
    {
        var save = SaveManager.GetSaveObject();
        for (int tier = 1; tier <= configs.Count && tier <= GameHelper.GetBattleLv(); tier++)
        {
            var conf = configs[tier - 1];
            if (!save.battle_pass_freelist.Contains(tier))
            {
                Claim(save.battle_pass_freelist, tier, conf.Free_rewards_type, conf.Free_rewards_num);
            }
            if (save.is_get_battlepass && !save.battle_pass_paylist.Contains(tier))
            {
                Claim(save.battle_pass_paylist, tier, conf.Paid_rewards_type, conf.Paid_rewards_num);
            }
        }
        Saved();
    }

    private void Claim(List<int> claimed, int tier, int type, int num)
    {
        claimed.Add(tier);
        if (type == 0)
        {
            GameHelper.AddGold(num);
        }
        else
        {
            GameHelper.AddItemNumber(type - 1, num);
        }
    }

    private void Saved()
    {
        SaveManager.SaveDataFunc();
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Sheep_item_refresh, null);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);
    }

    private void OpenUnlock()
    {
        UIDispatcher.Dispatch(UiMessageIds.PassunlockUI_Open, null);
    }
}
