/*
 * Plays the reward fly animation for one RewardAnimationTask. On show it plays optional audio and
 * creates a copy of the coin template. Each visible coin in the copy is hidden, then popped from
 * the centre to a random spot, then flown to the task's end position while it fades, and finally
 * marked with a click effect. Once the first coin lands, OnUpdate calls data.Update every frame. A
 * close is scheduled 2 seconds after the last coin lands, or after any landing when the task is
 * single. OnHide kills the tweens, ends the task, and one frame later closes and disposes it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GartaZa;
using UnityEngine;
using DG.Tweening;

public class RewardAniUI : UIBase
{
    /// <summary>
    /// 数据
    /// </summary>
    public RewardAnimationTask data;

    private RewardAniController uiController;
    private RewardAniModel model;
    private CoinFlyEffect flyEffect;

    /// <summary>
    /// Length of the pop-out stage. It becomes 0.2 for single tasks and keeps that value for the
    /// rest of this instance.
    /// </summary>
    private float downSpeed = 0.4f;
    /// <summary>
    /// Length of the flight to the end position and of the fade.
    /// </summary>
    private float speed = 0.5f;
    private float speed2 = 0.1f;

    /// <summary>
    /// Stays false until the first coin finishes flying. After that, OnUpdate stops handling the
    /// close check and drives data.Update instead.
    /// </summary>
    private bool isCheckEnd = false;
    /// <summary>
    /// Counts coins that have landed and is compared with the template's child count.
    /// </summary>
    private int compIndex;
    /// <summary>
    /// Every tween started here is kept so that OnHide can kill any still running.
    /// </summary>
    private List<Tween> allTween = new List<Tween>();

    private bool isCloseUI;
    private Action action;
    private Tween closeUIDelayTween;

    public RewardAniUI(RewardAniController controller) : base(controller)
    {
        uiName = "RewardAniUI";
        uiController = controller;
    }

    public override void OnUpdate()
    {
        if (isCheckEnd)
        {
            data?.Update();
        }
        else
        {
            if (isCloseUI)
            {
                // The recovery call is made only for reward ids 101 and 102, and only once,
                // because the flag is cleared afterwards.
                if (data.rewardSingleData.id == 101 ||
                    data.rewardSingleData.id == 102)
                {
                    GameHelper.OnRiseUIRecover(data.rewardSingleData.id, UILayer.Normal);
                    isCloseUI = false;
                }
            }
        }
    }

    protected override void OnShow(object args)
    {
        // When args is not a RewardAnimationTask, data keeps its earlier value, so the first show
        // needs a task.
        if (args is RewardAnimationTask)
        {
            data = args as RewardAnimationTask;
        }

        // Assumes BindView has already set flyEffect; the template children are hidden so only
        // the spawned copy shows.
        flyEffect.com_coins.visible = false;
        flyEffect.text_Add.visible = false;
        RewardFlyIniti(data);
    }

    protected override void OnHide()
    {
        for (int i = 0; i < allTween.Count; i++)
        {
            if (allTween[i] != null && allTween[i].active)
            {
                allTween[i].Kill();
            }
        }
        allTween.Clear();

        // Finished fires now. Closed fires one frame's worth of time later, and Dispose must come
        // after it because Dispose clears the Closed handlers.
        data?.EndEvent();
        DOVirtual.DelayedCall(Time.deltaTime, () =>
        {
            data?.UICloseEvent();
            data?.Dispose();
        });

        // Callers hooked into action are notified after the tweens are gone.
        action?.Invoke();
    }

    protected override void BindView()
    {
        flyEffect = baseUI as CoinFlyEffect;
    }

    protected override void ConfigureUI(UIConfig config)
    {
        // This is the same package and asset that RewardFlyIniti creates for each flying copy.
        config.packageName = "ZM_Coins_101";
        config.assetName = "com_coinFly";
        config.layerType = UILayer.Animation;
        config.isTickUpdate = true;
    }

    protected override void OnInitialize()
    {
        model = ModelCenter<ModelKey>.Instance.GetModel("RewardAniModel") as RewardAniModel;
    }

    private void RewardFlyIniti(RewardAnimationTask data)
    {
        #region 音频处理
        if (data.isPlayAudio)
        { 
            AudioManager.Instance.PlayDynamicEffect(data.audioName, 0f, false, true);
        }
        #endregion

        #region 取值
        // Nothing is animated or scheduled to close unless the task asks for a fly.
        if (data.isNeedFly)
        {
            var flyView = ObjectFactory.CreateObject("ZM_Coins_101", "com_coinFly") as CoinFlyEffect;
            var item = flyView.com_coins;
            item.visible = true;
            if (!data.isSingle)
            {
                // The label reads "+" followed by value × rate, for example value 50 and rate 2
                // give "+100". Single tasks show no label.
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("+");
                stringBuilder.Append(data.rewardSingleData.value * data.rewardSingleData.rate);
                flyView.text_Add.text = stringBuilder.ToString();

                flyView.text_Add.position = data.rewardSingleData.startPosition;
            }

            // Controller page 1 is used for single rewards and page 0 otherwise.
            item.cont_coin.selectedIndex = data.isSingle ? 1 : 0;
            item.position = data.rewardSingleData.startPosition;

            // These offsets are written into the task itself, after the coin and label are placed.
            // Only later reads, such as the flight target, see them, and each call on the same
            // task shifts them again.
            data.rewardSingleData.startPosition.x -= 150;
            data.rewardSingleData.endPosition.x -= 150;
            data.rewardSingleData.startPosition.y -= 136;
            data.rewardSingleData.endPosition.y -= 136;

            // Adds 0.02 s per visible coin to the pop duration. For example, the third coin pops
            // over 0.4 + 0.04 = 0.44 s, so the coins stagger.
            float def = 0f;
            flyView.fx_enter.position = item.position;

            foreach (var childItem in item.GetChildren())
            {
                var currItem = (CoinItem)childItem;

                // Only children visible in the template are animated. They stay hidden until their
                // start.
                if (currItem.visible)
                {
                    currItem.visible = false;

                    ImageLoader2.GetItemIcon(data.rewardSingleData.id, (icon) => { currItem.icon.texture = icon; });

                    // The current stagger is copied here because def keeps growing in the loop,
                    // and the closures would otherwise all see its final value.
                    float delay = def;
                    // Every coin starts after the same 0.05 s. The stagger comes only from the
                    // longer pop and flight delays.
                    Tween delayTween = DOVirtual.DelayedCall(0.05f, () =>
                    {
                        currItem.visible = true;
                        //随机抛出
                        Vector2 randomPosition = new Vector2(
                        UnityEngine.Random.Range(0f, currItem.uiPath.size.x / (data.isSingle ? 2 : 1)),
                        UnityEngine.Random.Range(0f, currItem.uiPath.size.y / (data.isSingle ? 2 : 1)));

                        currItem.scale = Vector2.zero;
                        // Each coin begins at zero scale from a point at half the path's x and y.
                        currItem.position = new Vector2(currItem.uiPath.x / 2f, currItem.uiPath.y / 2f);

                        if (data.isSingle)
                        {
                            downSpeed = 0.2f;
                        }

                        currItem.TweenMove(randomPosition, downSpeed + delay);

                        //缩放动画
                        var t1 = DOTween.To(() => currItem.scale, x => currItem.scale = x,
                            Vector2.one, downSpeed + delay);
                        allTween.Add(t1);
                        currItem.icon.visible = true;

                        // The flight starts exactly when the pop-out stage ends.
                        Tween delayTween2 = DOVirtual.DelayedCall(downSpeed + delay, () =>
                        {
                            float moveSpeed = speed;

                            var t = DOTween.To(() => currItem.icon.alpha, x => currItem.icon.alpha = x,
                                        0.6f, moveSpeed);
                            allTween.Add(t);

                            if (currItem != null)
                            {
                                // Converts the shifted end position into the coin's own space and
                                // adds half the path size.
                                var finalPos = data.rewardSingleData.endPosition - (Vector2)currItem.uiPath.position + currItem.uiPath.size / 2;
                                currItem.TweenMove(finalPos, moveSpeed);
                            }

                            Tween delayTweent = DOVirtual.DelayedCall(moveSpeed, () =>
                            {
                                currItem.icon.visible = false;
                                compIndex++;

                                var fxData = FxPlayData.Get(FxId.fx_ui_jinbi_click, 1f, currItem.LocalToRoot(Vector2.zero, AudioSettings.root));
                                UIDispatcher.Dispatch(UiMessageIds.PlayUIFX, fxData);

                                // The first landing switches OnUpdate over to ticking the task.
                                if (!isCheckEnd)
                                {
                                    isCheckEnd = true;
                                }


                                // For a single task each landing restarts the 2-second close
                                // timer. Otherwise the timer starts only once the count reaches
                                // the template's child count. Killing the old timer keeps a single
                                // close pending.
                                if (data.isSingle)
                                {
                                    if (closeUIDelayTween != null && closeUIDelayTween.active)
                                    {
                                        closeUIDelayTween.Kill();
                                    }
                                    closeUIDelayTween = DOVirtual.DelayedCall(2f, () =>
                                    {
                                        CtrlCloseUI();
                                    });
                                    allTween.Add(closeUIDelayTween);
                                }
                                else
                                {
                                    if (compIndex >= flyView.com_coins.numChildren)
                                    {
                                        if (closeUIDelayTween != null && closeUIDelayTween.active)
                                        {
                                            closeUIDelayTween.Kill();
                                        }
                                        closeUIDelayTween = DOVirtual.DelayedCall(2f, () =>
                                        {
                                            CtrlCloseUI();
                                        });
                                        allTween.Add(closeUIDelayTween);
                                    }
                                }
                            });
                            allTween.Add(delayTweent);
                        });
                        allTween.Add(delayTween2);
                    });
                    allTween.Add(delayTween);

                    def += 0.02f;
                }
            }

            // The copy is added to the bound view, whose own template parts OnShow hid.
            flyEffect.AddChild(flyView);
        }
        #endregion
    }
}
