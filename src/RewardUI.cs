/*
 * Opens at most one RewardPanel at a time and stores the RewardCollection passed on open as
 * rewardInfo. The five reward methods do the same thing: they write one multiplier into the rate
 * of every reward entry and hand the whole collection to RewardController.GetReward. These methods
 * need rewardInfo, so OpenUI must have received a collection first. Open and close are wired to
 * message ids through MessageCenter while events are registered.
 */
using UnityEngine;
using DG.Tweening;
using GartaZa;

public class RewardUI : UIControllerBase
{
    private RewardPanel model;
    private GenericModel uiController;

    public RewardCollection rewardInfo;
    private uint RewardUI_Open = UiMessageIds.RewardUI_Open;
    private uint RewardUI_Close = UiMessageIds.RewardUI_Close;

    public RewardUI()
    {

    }

    /// <summary>
    /// SetRateAndGetReward, GetReward, ApplyRateAndGetReward, ScaleAndGetReward and
    /// MultiplyAndGetReward are interchangeable. Each overwrites the rate of every entry, so
    /// earlier rates are lost.
    /// </summary>
    public void SetRateAndGetReward(int rate = 1)
    {
        var rewardDatas = rewardInfo.GetRewardDataList();
        foreach (var data in rewardDatas)
        {
            data.rate = rate;
        }
        RewardController.GetReward(rewardInfo);
    }

    public void GetReward(int rate = 1)
    {
        var rewardDatas = rewardInfo.GetRewardDataList();
        foreach (var data in rewardDatas)
        {
            data.rate = rate;
        }
        RewardController.GetReward(rewardInfo);
    }

    protected override void OnBindUI()
    {
    }

    public override void CloseUI(object args = null)
    {
        if (model != null && !model.isClose)
        {
            model.Close();
        }

        // The panel is cleared even if it already closed on its own, so the next OpenUI builds a
        // fresh panel.
        model = null;
    }



    public override void OpenUI(object args = null)
    {
        // An open that arrives while a panel exists is ignored, and its args are dropped.
        if (model == null)
        {
            // Null args keep the previous rewardInfo.
            if (args != null)
            {
                rewardInfo = (RewardCollection)args;
            }
            model = new RewardPanel(this);
            model.Open(args);
        }
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return RewardUI_Close;
    }
    public override uint GetOpenUIMsg(string uiName)
    {
        return RewardUI_Open;
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(RewardUI_Open, OpenUI);
        MessageCenter.AddListener(RewardUI_Close, CloseUI);
    }
    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(RewardUI_Open, OpenUI);
        MessageCenter.RemoveListener(RewardUI_Close, CloseUI);
    }
    protected override void OnUnbindUI()
    {
    }

    public void ApplyRateAndGetReward(int rate = 1)
    {
        var rewardDatas = rewardInfo.GetRewardDataList();
        foreach (var data in rewardDatas)
        {
            data.rate = rate;
        }
        RewardController.GetReward(rewardInfo);
    }

    public void ScaleAndGetReward(int rate = 1)
    {
        var rewardDatas = rewardInfo.GetRewardDataList();
        foreach (var data in rewardDatas)
        {
            data.rate = rate;
        }
        RewardController.GetReward(rewardInfo);
    }

    public void MultiplyAndGetReward(int rate = 1)
    {
        var rewardDatas = rewardInfo.GetRewardDataList();
        foreach (var data in rewardDatas)
        {
            data.rate = rate;
        }
        RewardController.GetReward(rewardInfo);
    }
}
