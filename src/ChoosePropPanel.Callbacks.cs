/*
 * Button handlers for the choose-prop popup. The gold and ad handlers move the level to a given
 * state, ask for a rebuild and close the popup. The close and thanks handlers both open the end
 * screen with a non-win result, then close the popup.
 */
using UnityEngine;

public partial class ChoosePropPanel
{
    private void GoldCallback(int need_cost, int next_state)
    {
        // Gold is deducted only when this check passes; otherwise a tip is shown and the level
        // state stays unchanged.
        if (GameHelper.CheckGoldNumber(need_cost))
        {
            GameHelper.AddGold(-need_cost);
            GameHelper.SetLevelstate(next_state);
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Remake_state, true);
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.ChoosePropUI_Close, null);
        }
        else
        {
            GameHelper.ShowTips("no_enough_gold", true);
        }
    }
    private void AdCallback(int next_state)
    {
        // The state change happens only in IsFinish after the ad reports success; a false result
        // leaves the popup open and changes nothing.
        GameHelper.ShowVideoAd("reward_lobby", success => IsFinish(success, next_state));
    }
    private void IsFinish(bool success, int next_state)
    {
        if (success)
        {
            GameHelper.SetLevelstate(next_state);
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Remake_state, true);
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.ChoosePropUI_Close, null);
        }
    }
    private void CloseCallBack()
    {
        // Only the first entry of the reward value array is used, as ch_number; CloseCallBack and
        // EndCallback build identical results.
        float[] END_NEED_ARRAY = GameHelper.GetRewardValue(2); 
        LevelResult myEnd = new LevelResult();
        myEnd.IsWin = false;
        myEnd.ch_number = END_NEED_ARRAY[0];
        myEnd.IsLevelSuccess = true;
        myEnd.IsH5Reward = false;
        myEnd.boost_array = GameHelper.GetRewardBoost(2);
        myEnd.level = GameHelper.GetLevel();
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.NewEndUI_Open, myEnd);
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.ChoosePropUI_Close, null);
    }
    private void EndCallback()
    {
        float[] END_NEED_ARRAY = GameHelper.GetRewardValue(2); 
        LevelResult myEnd = new LevelResult();
        myEnd.IsWin = false;
        myEnd.ch_number = END_NEED_ARRAY[0];
        myEnd.IsLevelSuccess = true;
        myEnd.IsH5Reward = false;
        myEnd.boost_array = GameHelper.GetRewardBoost(2);
        myEnd.level = GameHelper.GetLevel();
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.NewEndUI_Open, myEnd);
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.ChoosePropUI_Close, null);
    }
}
