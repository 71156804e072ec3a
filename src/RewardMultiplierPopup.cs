/*
 * Shows a popup that lists the rewards in a RewardConfig and lets the player claim them once,
 * either as they are or doubled after a rewarded video ad. OnShow stores the config, and initData1
 * fills the labels and wires both buttons. Either claim path first blanks both buttons and adds
 * the item rewards to the inventory through refreshItem. PlayRewardFly01 then dispatches a coin
 * fly reward, and its completion callback closes the popup after a short delay. The fields detail,
 * reward, needclaim and isclaim carry state between these steps.
 */
using DG.Tweening;
using UnityEngine;

public class RewardMultiplierPopup : UIBase
{
    public RewardMultiplierPopup(RewardMultiplierPopupManager proxy) : base(proxy)
    {
        uiName = "RewardMulNewUI";
        _proxy = proxy;
    }
    private RewardMultiplierPopupManager _proxy;
    private RewardBoxSubModule _subModule;
    private RewardDialog2 view;

    private System.Action _closeCallback;
    private RewardConfig detail;
    private bool needclaim;
    private decimal reward;

    /// <summary>
    /// Adds each undo, move_out or refresh amount times mul to the stored item count and updates
    /// that kind's add_ label. Coin entries and type 101 are only stored in reward for
    /// PlayRewardFly01 to pay out, and if there are several, the last one wins. Example: an undo
    /// count of 3 with a reward of 2 and mul 2 gives 3 + 4 = 7 and the label "x4".
    /// </summary>
    private void refreshItem(int mul = 1)
    {
        for(int i = 0;i<detail.type.Count;i++)
        {
            if(detail.type[i] == (int)RewardKind.coin || detail.type[i] == 101)
            {
                reward = detail.reward[i] * mul;
            }
            else if(detail.type[i] == (int)RewardKind.undo)
            {
                int num = GameHelper.GetItemNumber((int)RewardKind.undo)  + detail.reward[i] * mul;
                GameHelper.SetItemNumber((int)RewardKind.undo, num);
                view.add_undo.GetChild("lab_num").text = "x" + (detail.reward[i] * mul).ToString();
            }
            else if (detail.type[i] == (int)RewardKind.move_out)
            {
                int num = GameHelper.GetItemNumber((int)RewardKind.move_out) + detail.reward[i] * mul;
                GameHelper.SetItemNumber((int)RewardKind.move_out, num);
                view.add_move_out.GetChild("lab_num").text = "x" + (detail.reward[i] * mul).ToString();
            }
            else if (detail.type[i] == (int)RewardKind.refresh)
            {
                int num = GameHelper.GetItemNumber((int)RewardKind.refresh) + detail.reward[i] * mul;
                GameHelper.SetItemNumber((int)RewardKind.refresh, num);
                view.add_refresh.GetChild("lab_num").text = "x" + (detail.reward[i] * mul).ToString();
            }
        }
    }

    protected override void ConfigureUI(UIConfig uiConfig)
    {
        uiConfig.packageName = "bkg_reward_new";
        uiConfig.assetName = "com_reward_mul";
        uiConfig.layerType = UILayer.Popup;
        uiConfig.isNeedOpenAnim = false;
        uiConfig.isNeedCloseAnim = false;
        uiConfig.isNeedUIMask = true;
    }

    /// <summary>
    /// Reached only through PlayRewardFly02 after a successful dispatch; the gold and item refresh
    /// events go out before the close event and the UI close.
    /// </summary>
    private void CloseAfterReward()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Sheep_item_refresh, null);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.rewardMul_close, null);
        CtrlCloseUI();
    }

    private void PlayRewardFly01()
    {
        // With no coin entry there is nothing to fly, so the popup closes at once; refreshItem has
        // already added the item rewards.
        if(needclaim == false)
        {
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.rewardMul_close, null);
            CtrlCloseUI();
            return;
        }
        // isclaim is set on the first pass and never cleared, so any later call dispatches
        // nothing.
        if(isclaim)
        {
            return;
        }
        isclaim=true;
        var rewards = new RewardCollection();

        Vector2 endCenter = GameHelper.GetUICenterPosition(view.node_end, true);
        // The coin amount is the reward computed by refreshItem, for example 100 after a doubled
        // claim of 50. It flies from the multiplier button to the node_end centre, offset by 30 on
        // both axes.
        var rewardInfo = new RewardEntry((int)RewardKind.coin, reward, RewardSource.Play, 0)
        {
            startPosition = GameHelper.GetUICenterPosition(view.btn_mul, true),
            endPosition = new Vector2(endCenter.x + 30, endCenter.y + 30)
        };
        rewards.AddReward(rewardInfo);
        rewards.displayType = RewardDisplayType.ValueChange | RewardDisplayType.RewardFly;
        // PlayRewardFly02 runs when the GetReward handler completes this collection.
        rewards.AddCompleted(PlayRewardFly02);

        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, rewards);
    }
    void PlayRewardFly02(bool result)
    {
        if(result)
        {
            // Closes after 0.7 s, ignoring time scale, and only on a true result; a false result
            // leaves the popup open.
            DOVirtual.DelayedCall(0.7f, CloseAfterReward, true);
        }
    }
    protected override void BindView()
    {
        view = baseUI as RewardDialog2;
    }

    private void ClaimAnimClose()
    {
        view.ani_group.visible = false;
    }
    private void HideClaimAnim()
    {
        view.ani_group.visible = false;
    }
    private void OnClaimClick()
    {
        // Empty handlers replace both buttons before anything is granted, so a second tap cannot
        // add the items again.
        ButtonUtil.SetClick(view.btn_claim, () => { }, false, true);
        ButtonUtil.SetClick(view.btn_mul, () => { }, false, true);
        refreshItem();
        PlayRewardFly01();
        // Calls GameHelper.addInterAdnumber two seconds later in unscaled time.
        DOVirtual.DelayedCall(2.0f, GameHelper.addInterAdnumber, true);
        view.ani_group.visible = true;
        view.ShowTransition.Play(HideClaimAnim);
    }
    /// <summary>
    /// The ad callback clears the button handlers after a successful ad, so neither button can
    /// grant the reward again.
    /// </summary>
    private void OnClickClaimVideo(bool ad)
    {
        if (ad)
        {
            GameHelper.ShowTips("claim_succ", true);
            ButtonUtil.SetClick(view.btn_claim, () => { }, false, true);
            ButtonUtil.SetClick(view.btn_mul, () => { }, false, true);
            // Doubles every amount, so 50 coins become 100 and 2 undos become 4.
            refreshItem(2);
            PlayRewardFly01();
            view.ani_group.visible = true;
            view.ShowTransition.Play(ClaimAnimClose);
        }
    }
    private void OnVideoClick()
    {
        // The callback receives whether the ad completed, and only a true value grants the doubled
        // reward.
        GameHelper.ShowVideoAd("reward_lobby", OnClickClaimVideo);
    }

    protected override void OnHide()
    {

    }

    protected override void OnShow(object args)
    {
        // args must be a RewardConfig, or the cast throws. Its type and reward lists are read in
        // parallel by index.
        detail = (RewardConfig)args;
        initData1();
    }

    /// <summary>
    /// Set once the coin fly has been dispatched, and checked by PlayRewardFly01 so the dispatch
    /// happens at most once.
    /// </summary>
    bool isclaim = false;
    void initData1()
    {
        // Every reward node starts hidden, so only the kinds present in the config are shown.
        view.node_coin.visible = false;
        view.node_undo.visible = false;
        view.node_move_out.visible = false;
        view.node_refresh.visible = false;
        view.add_undo.visible = false;
        view.add_move_out.visible = false;
        view.add_refresh.visible = false;
        for (int i = 0; i < detail.type.Count; i++)
        {
            if (detail.type[i] == (int)RewardKind.coin)
            {
                // Only a coin entry sets needclaim, which decides whether PlayRewardFly01 flies
                // coins or closes at once.
                needclaim = true;
                view.node_coin.visible = true;
                view.node_coin.GetChild("lab_num").text = "x" + detail.reward[i].ToString();
            }
            else if (detail.type[i] == (int)RewardKind.undo)
            {
                view.node_undo.visible = true;
                view.node_undo.GetChild("lab_num").text = "x" + detail.reward[i].ToString();
                view.add_undo.visible = true;
                view.add_undo.GetChild("lab_num").text = "x" + detail.reward[i].ToString();
            }
            else if (detail.type[i] == (int)RewardKind.move_out)
            {
                view.node_move_out.visible = true;
                view.node_move_out.GetChild("lab_num").text = "x" + detail.reward[i].ToString();
                view.add_move_out.visible = true;
                view.add_move_out.GetChild("lab_num").text = "x" + detail.reward[i].ToString();
            }
            else if (detail.type[i] == (int)RewardKind.refresh)
            {
                view.node_refresh.visible = true;
                view.node_refresh.GetChild("lab_num").text = "x" + detail.reward[i].ToString();
                view.add_refresh.visible = true;
                view.add_refresh.GetChild("lab_num").text = "x" + detail.reward[i].ToString();
            }
        }
        // The multiplier button goes through the video ad, while the claim button grants the base
        // amounts directly.
        ButtonUtil.SetClick(view.btn_mul, OnVideoClick, false, true);
        ButtonUtil.SetClick(view.btn_claim, OnClaimClick, false, true);
    }
}
