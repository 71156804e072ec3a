/*
 * Routes reward collections by the bit flags in displayType: 1 for number, 2 for value change, 4
 * for dialog and 8 for fly. Rewards arrive through the GetReward listener that Init registers, or
 * through the public static GetReward and Show methods, which run RewardDataHandle and then
 * dispatch ProcessReward. RewardDataHandle opens one animation task per flyable item. A counter
 * shared by those tasks calls OnCompleted once GetRewardFlyCount of them have finished. The static
 * tween_01 holds the latest delayed UI-layer recovery, shared across all instances and calls.
 */
using DG.Tweening;
using UnityEngine;

public class RewardController : ManagerBase
{
    /// <summary>
    /// Only the most recent delayed recovery is kept here. Killing it before a new raise stops an
    /// older recovery from dropping the layer to Normal during the new animation.
    /// </summary>
    private static Tween tween_01;


    /// <summary>
    /// Ignores any payload that is not a RewardCollection, including null. Flags are tested in the
    /// order dialog, number, then the rest. For example, displayType 5 (4|1) only opens the dialog,
    /// and 10 (8|2) falls through to GetReward.
    /// </summary>
    private void RewardDataDebug(object userdata)
    {
        if (!(userdata is RewardCollection))
        {
            return;
        }

        RewardCollection data = userdata as RewardCollection;
        if (IsRewardDialog(data))
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.RewardUI_Open, data);

            return;
        }

        if (IsRewardNumber(data))
        {
            // Marks the reward complete and dispatches ProcessReward with no animation.
            data.OnCompleted(true);

            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ProcessReward, data);

            return;
        }

        GetReward(data);
    }

    public static bool IsRewardValueChange(RewardCollection rewardData)
    {
        // Tests bit 2. For example, displayType 6 gives true and 5 gives false.
        return ((int)rewardData.displayType & 2) == 2;
    }

    /// <summary>
    /// Any id other than 101, 102 or 111 dispatches nothing.
    /// </summary>
    private static void SetNumber(int id, decimal t)
    {
        switch (id)
        {
            case 101:
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update101, t);

                break;
            case 102:
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update102, t);

                break;
            case 111:
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Update111, t);

                break;
        }
    }

    /// <summary>
    /// Handles the same three ids as SetNumber. Any other id changes no flag.
    /// </summary>
    private static void IsShowRewardFlyChange(int id, bool b)
    {
        switch (id)
        {
            case 101:

                GameData.IsShowRewardFly101.Value = b;

                break;
            case 102:

                GameData.IsShowRewardFly102.Value = b;

                break;
            case 111:

                GameData.IsShowRewardFly111.Value = b;

                break;
        }
    }

    public static bool IsRewardFly(RewardCollection rewardData)
    {
        return ((int)rewardData.displayType & 8) == 8;
    }

    private void AddEmailListener()
    {
        // Each call to Init calls AddListener again.
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.GetReward, RewardDataDebug);
    }

    /// <summary>
    /// Animates and dispatches without checking the dialog or number bits.
    /// </summary>
    public static void GetReward(RewardCollection rewardData)
    {
        RewardDataHandle(rewardData);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ProcessReward, rewardData);
    }

    public static bool IsRewardDialog(RewardCollection rewardData)
    {
        return ((int)rewardData.displayType & 4) == 4;
    }

    public static bool IsRewardNumber(RewardCollection rewardData)
    {
        return ((int)rewardData.displayType & 1) == 1;
    }

    
    public sealed override void Init()
    {
        base.Init();
        AddEmailListener();
    }

    /// <summary>
    /// Passing false skips Init, so the GetReward listener is not registered until Init is called.
    /// </summary>
    public RewardController(bool a = true)
    {
        if (a)
        {
            Init();
        }
    }

    private static void RewardDataHandle(RewardCollection rewardData)
    {
        if (rewardData == null)
        {
            return;
        }

        // Shared by every completion callback created in this call, so it counts finished tasks
        // across all items.
        int completed = 0;
        foreach (RewardEntry item in rewardData.GetRewardDataList())
        {
            // Declared inside the loop body, so each closure below captures its own id.
            int id = item.id;
            // Items with zero or negative value change no flag and open no task.
            if (item.value <= decimal.Zero)
            {
                continue;
            }

            bool isValueChange = IsRewardValueChange(rewardData);
            if (isValueChange)
            {
                // For 101 and 102 with no target position, any pending recovery is killed and the
                // UI is raised to Highest. For 111 the pending recovery is only killed. Every
                // value-change item then sets its fly flag.
                if (item.endPosition == Vector2.zero && (id == 101 || id == 102))
                {
                    if (tween_01 != null && tween_01.active)
                    {
                        tween_01.Kill();
                    }

                    GameHelper.OnRiseUI(id, UILayer.Highest);
                }
                else if (id == 111)
                {
                    if (tween_01 != null && tween_01.active)
                    {
                        tween_01.Kill();
                    }
                }

                IsShowRewardFlyChange(id, true);
            }

            // Items that cannot fly never increment completed. If no item can fly, this method
            // never calls OnCompleted.
            if (item.IsCanFly())
            {
                bool isNeedFly = IsRewardFly(rewardData);
                RewardAnimationTask task = new RewardAnimationTask(item)
                {
                    isSingle = rewardData.isSingle,
                    isPlayAudio = true,
                    isNeedFly = isNeedFly,
                    isNeedValueChange = isValueChange,
                    audioName = "coinfly"
                };

                // Each animation step forwards the value t to SetNumber for this item's id.
                task.SetUpdate(t => SetNumber(id, t));
                task.SetUpdateComplete(() =>
                {
                    completed++;
                    if (isValueChange)
                    {
                        IsShowRewardFlyChange(id, false);
                        if (id == 101 || id == 102)
                        {
                            // The recovery is scheduled for 101 and 102 whenever the value-change
                            // bit is set, whether or not the raise above ran. It waits 0.5 seconds
                            // regardless of time scale.
                            tween_01 = DOVirtual.DelayedCall(0.5f, () => GameHelper.OnRiseUIRecover(id, UILayer.Normal), true);
                        }
                    }

                    // With a fly count of 3, the third task to finish calls OnCompleted.
                    if (completed >= rewardData.GetRewardFlyCount())
                    {
                        rewardData.OnCompleted(true);
                    }
                });

                item.InitFlyPosition();
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.RewardAniUI_Open, task);
            }
        }
    }

    /// <summary>
    /// Same bit-2 test as IsRewardValueChange, as are the two methods below.
    /// </summary>
    public static bool HasValueChangeFlag(RewardCollection rewardData)
    {
        return ((int)rewardData.displayType & 2) == 2;
    }

    public static bool IsValueChangeDisplay(RewardCollection rewardData)
    {
        return ((int)rewardData.displayType & 2) == 2;
    }

    public static bool IsValueChangeType(RewardCollection rewardData)
    {
        return ((int)rewardData.displayType & 2) == 2;
    }

    /// <summary>
    /// Same bit-4 test as IsRewardDialog.
    /// </summary>
    public static bool IsRewardDialogFlag(RewardCollection rewardData)
    {
        return ((int)rewardData.displayType & 4) == 4;
    }

    public static bool IsRewardDialogKind(RewardCollection rewardData)
    {
        return ((int)rewardData.displayType & 4) == 4;
    }

    /// <summary>
    /// Same bit-1 test as IsRewardNumber.
    /// </summary>
    public static bool IsRewardNumberFlag(RewardCollection rewardData)
    {
        return ((int)rewardData.displayType & 1) == 1;
    }

    public static bool IsRewardNumberKind(RewardCollection rewardData)
    {
        return ((int)rewardData.displayType & 1) == 1;
    }

    /// <summary>
    /// Same bit-8 test as IsRewardFly.
    /// </summary>
    public static bool IsRewardFlyFlag(RewardCollection rewardData)
    {
        return ((int)rewardData.displayType & 8) == 8;
    }

    /// <summary>
    /// ShowReward, ShowRewardFly, ShowRewardValue and ShowRewardCompleted each do exactly what
    /// GetReward does.
    /// </summary>
    public static void ShowReward(RewardCollection rewardData)
    {
        RewardDataHandle(rewardData);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ProcessReward, rewardData);
    }

    public static void ShowRewardFly(RewardCollection rewardData)
    {
        RewardDataHandle(rewardData);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ProcessReward, rewardData);
    }

    public static void ShowRewardValue(RewardCollection rewardData)
    {
        RewardDataHandle(rewardData);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ProcessReward, rewardData);
    }

    public static void ShowRewardCompleted(RewardCollection rewardData)
    {
        RewardDataHandle(rewardData);
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.ProcessReward, rewardData);
    }
}
