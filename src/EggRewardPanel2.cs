/*
 * Shows a popup of four eggs where the player taps one egg, a light animation plays, and the egg
 * opens to reveal a coin amount drawn from the common model's eggReward range. Opening an egg arms
 * the isShowAd flag, which gates the close, claim and doubled-claim buttons. Each of those buttons
 * goes through ReqReward, which clears the flag and dispatches a flying coin reward. When that
 * reward finishes, it rolls the gold counter up, stores the next egg cooldown and closes the
 * popup. The random amount is drawn once when OnShow wires the listeners, so whichever egg is
 * tapped shows the same number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using GartaZa;

public class EggRewardPanel2 : UIBase
{
    private EggViewModule mediator;
    private EggRewardPanel ui;
    private Action uiDestroyCallback;
    /// <summary>
    /// True only from the moment an egg finishes its opening animation until ReqReward runs; while
    /// false, the claim buttons do nothing and close shuts the popup without a reward.
    /// </summary>
    private bool isShowAd;

    /// <summary>
    /// Filled in OnShow with the four egg items, in the order egg_item0 to egg_item3.
    /// </summary>
    private List<EggItem> castItemList = new List<EggItem>();

    public EggRewardPanel2(EggViewModule mediator) : base(mediator)
    {
        uiName = "EggViewUI";
        this.mediator = mediator;
    }

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "Egg_20";
        config.assetName = "com_egg";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    protected override void BindView()
    {
        this.ui = baseUI as EggRewardPanel;
    }

    protected override void OnInitialize()
    {
    }

    protected override void OnShow(object args)
    {
        // 适配刘海屏
        if (Screen.height - Screen.safeArea.yMax != 0)
        {
            ui.com_gold.y += Screen.height - Screen.safeArea.yMax;
        }
        castItemList.Add(ui.egg_item0);
        castItemList.Add(ui.egg_item1);
        castItemList.Add(ui.egg_item2);
        castItemList.Add(ui.egg_item3);
        OnAddListener();
    }

    private void OnAddListener()
    {
        ui.com_gold.GetChild("text_gold").text = GameHelper.Get101Str(GameHelper.GetGoldNumber());
        int minCoin = GameHelper.GetCommonModel().eggReward[0];
        int maxCoin = GameHelper.GetCommonModel().eggReward[1];
        // Random.Range with int arguments excludes its upper bound, so the +1 makes maxCoin
        // reachable; with eggReward 50 and 100 the amount lies in 50..100.
        int randomNumber = UnityEngine.Random.Range(minCoin, maxCoin + 1);
        // Both claim buttons start untouchable; DisplayClaimMult(false) also re-applies false to
        // btn_claim one second later.
        DisplayClaimMult(false);
        ui.btn_claim.touchable = false;
        ButtonUtil.SetClick(ui.btn_close, () =>
        {
            // Once an egg is opened, closing still grants the single reward rather than discarding
            // it.
            if (isShowAd)
            {
                ReqReward(randomNumber);
            }
            else
            {
                CtrlCloseUI();
            }
        }, false, true);
        ButtonUtil.SetClick(ui.btn_claim, () =>
        {
            if (isShowAd)
            {
                // A plain claim bumps the interstitial counter two seconds later, separately from
                // the reward flow.
                DOVirtual.DelayedCall(2f, () =>
                {
                    GameHelper.addInterAdnumber();
                });
                ReqReward(randomNumber);
            }
        }, false, true);
        ButtonUtil.SetClick(ui.btn_claim_mult, () =>
        {
            if (isShowAd)
            {
                GameHelper.ShowVideoAd("reward_lobby", (b) =>
                {
                    // Only a successful video pays out; both claim buttons then get empty handlers
                    // so a second tap cannot pay again, and the amount is doubled, for example 80
                    // becomes 160.
                    if (b)
                    {
                        ButtonUtil.SetClick(ui.btn_claim, () => { }, false, true);
                        ButtonUtil.SetClick(ui.btn_claim_mult, () => { }, false, true);
                        ReqReward(2 * randomNumber);
                        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshMakeupData, null);
                    }
                });
            }
        }, false, true);
        for (int i = 0; i < castItemList.Count; i++)
        {
            // Copies the loop index so each click closure refers to its own egg.
            int index = i;
            castItemList[index].egg_state.selectedIndex = 0;
            ButtonUtil.SetClick(castItemList[index], () =>
            {
                // Disables the tapped egg's inner part, then time_reset(false) makes every egg
                // untouchable, so only one egg can be opened.
                castItemList[index].egg.touchable = false;
                time_reset(false);
                if (SingletonUnity<AudioManager>.Instance.SoundOn)
                {
                    SingletonUnity<AudioManager>.Instance.PlayDynamicEffect("egg", 0f, false, true);
                }
                //开启宝箱
                castItemList[index].text_num.text = "x" + GameHelper.Get101Str(randomNumber);
                var anim_bg = castItemList[index].GetChild("anim_bg") as AnimBase;    // 背景光
                var skeletonAnim = SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(anim_bg, FxId.fx_egg_light, ref uiDestroyCallback);
                skeletonAnim.state.SetAnimation(0, "animation", false);
                // When the light animation ends, the flag is armed, the looping egg effect starts,
                // the egg state switches to 1 and the claim buttons become active.
                skeletonAnim.state.Complete += (trackEntry) =>
                {
                    // 宝箱
                    isShowAd = true;
                    var anim_bg1 = castItemList[index].GetChild("anim_bg1") as AnimBase;   // 宝箱背景
                    SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(anim_bg1, FxId.fx_egg, ref uiDestroyCallback).state.SetAnimation(0, "animation", true);  // 宝箱特效
                    castItemList[index].egg_state.selectedIndex = 1;
                    DisplayClaimMult(true);
                };
            }, false, true);
        }
    }

    /// <summary>
    /// Sets the doubled-claim button's touchability at once and the plain claim button's one second
    /// later, so on reveal the ad option is usable before the plain claim.
    /// </summary>
    private void DisplayClaimMult(bool show)
    {
        ui.btn_claim_mult.touchable = show;
        DOVirtual.DelayedCall(1f, () =>
        {
            ui.btn_claim.touchable = show;
        });
    }

    private void ReqReward(int awardNum)
    {
        // Cleared first so the close and claim handlers cannot request a second reward while this
        // one is in flight.
        isShowAd = false;
        RewardCollection list = new RewardCollection();
        // 起点空位置
        Vector2 emptytPosition = GameHelper.GetUICenterPosition(ui.btn_claim_mult);
        // 终点空位置
        Vector2 firstPosition = GameHelper.GetUICenterPosition(ui.com_gold);
        // One reward of id 101 for awardNum, flying from the doubled-claim button's centre to the
        // gold counter's centre.
        RewardEntry itemInfo = new RewardEntry(101, awardNum, RewardSource.AdTask, 0)
        {
            startPosition = emptytPosition,
            endPosition = new Vector2(firstPosition.x, firstPosition.y),
        };
        list.AddReward(itemInfo);
        list.displayType = RewardDisplayType.ValueChange | RewardDisplayType.RewardFly;
        void Callback(bool isOver)
        {
            // Only the isOver true case updates the counter, stores the cooldown, saves and
            // closes.
            if (isOver)
            {
                // The counter is rolled up from the balance before this award (Coin.Value less the award);
                // with Coin.Value 1200 and an award of 150 it counts from 1050 to the new total over one second.
                var srcGoldNum = GameData.Coin.Value - awardNum;
                var newGoldNum = GameHelper.GetGoldNumber();
                Tweener tweenFloat = DOVirtual.Float(srcGoldNum, newGoldNum, 1, (setV) =>
                {
                    ui.com_gold.GetChild("text_gold").text = GameHelper.Get101Str((decimal)setV);
                }).OnComplete(() =>
                {
                    ui.com_gold.GetChild("text_gold").text = GameHelper.Get101Str((decimal)GameData.Coin.Value);
                });
                // Closing waits 1.2 seconds so the one-second counter tween can finish first.
                DOVirtual.DelayedCall(1.2f, () =>
                {
                    CtrlCloseUI();
                });
                // The next egg becomes available eggCD after the current time, and the save is
                // written immediately.
                SaveManager.GetSaveObject().crush_egg_time = (int)GameHelper.GetNowTime() + GameHelper.GetCommonModel().eggCD;
                SaveManager.SaveDataFunc();
            }
        }
        list.AddCompleted(Callback);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, list);
    }

    protected override void OnHide()
    {
    }

    /// <summary>
    /// Sets touchability of every egg item at once; here it is only called with false, right after
    /// a tap.
    /// </summary>
    private void time_reset(bool show)
    {
        for (int i = 0; i < castItemList.Count; i++)
        {
            castItemList[i].touchable = show;
        }
    }
}
