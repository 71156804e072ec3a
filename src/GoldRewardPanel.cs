/*
 * Shows a popup that grants coins after a rewarded video ad. OnShow loads the TurnOffRewardConfig
 * list, initreward draws one entry by weight and wires the receive button, and the close button
 * calls addInterAdnumber before closing. On ad success the drawn entry's quantity is dispatched as
 * a GetReward collection that flies from the gold text to end_point. The panel closes when that
 * display completes.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoldRewardPanel : UIBase
{
    private GoldRewardPanelManager owner;

    private ModuleHostView view;

    GoldRewardDialog vb;

    List<TurnOffRewardConfig> listVo;

    public GoldRewardPanel(GoldRewardPanelManager owner) : base(owner)
    {
        uiName = "GoldRewardUI";
        this.owner = owner;
    }

    protected override void OnInitialize()
    { }

    protected override void BindView()
    {
        vb = baseUI as GoldRewardDialog;
    }

    protected override void ConfigureUI(UIConfig vo)
    {
        vo.packageName = "ZM_AddCell_12";
        vo.assetName = "com_goldreward";
        vo.layerType = UILayer.Popup;
        vo.isNeedOpenAnim = false;
        vo.isNeedCloseAnim = false;
        vo.isNeedUIMask = true;

    }

    protected override void OnShow(object data)
    {
        listVo = ConfigManager.GetConfig<TurnOffRewardConfig>();
        initreward();
        // close button
        ButtonUtil.SetClick(vb.btn_close, () =>
            {
                GameHelper.addInterAdnumber();
                CtrlCloseUI();
            }, false, true);
    }

    protected override void OnHide()
    { }

    void initreward()
    {
        int weight = 0;
        float maxQuantity = 0;
        foreach (var cfg in listVo)
        {
            weight += cfg.weight;
            if (cfg.quantity > maxQuantity)
            {
                maxQuantity = cfg.quantity;
            }
        }

        // Int Range excludes its upper bound, so the roll is 0..weight-1; with weights 3 and 1,
        // rolls 0-2 stop at the first entry (total 3) and roll 3 stops at the second (total 4).
        int randomWeight = UnityEngine.Random.Range(0, weight);
        int total = 0;
        var reward = default(TurnOffRewardConfig);
        for (int i = 0; i < listVo.Count; i++)
        {
            total += listVo[i].weight;
            if (randomWeight < total)
            {
                reward = listVo[i];
                break;
            }
        }

        // When every weight is zero, Range(0, 0) returns 0, no entry passes 0 < 0, and the first
        // entry is used.
        if (reward == null)
        {
            reward = listVo[0];
        }

        // Shows the largest quantity in the list, not the drawn entry's quantity.
        vb.text_goldnum.text = maxQuantity.ToString();

        ButtonUtil.SetClick(vb.btn_receive, () =>
            {
                GameHelper.ShowVideoAd("TurnOffRewards", (isSuccess) =>
                {
                    if (isSuccess)
                    {
                        // Swaps in an empty handler so further taps cannot start another ad and
                        // grant again.
                        ButtonUtil.SetClick(vb.btn_receive, () => { }, false, true);
                        decimal num = (decimal)reward.quantity;
                        var startPos = GameHelper.GetUICenterPosition(vb.text_goldnum, false);
                        var endPos = GameHelper.GetUICenterPosition(vb.end_point, false);
                        var disVo = new RewardCollection();
                        var reVo = new RewardEntry(101, num, RewardSource.AdTask, 0)
                        {
                            startPosition = startPos,
                            endPosition = new Vector2(endPos.x, endPos.y),
                        };
                        disVo.AddReward(reVo);
                        disVo.displayType = RewardDisplayType.ValueChange | RewardDisplayType.RewardFly;
                        disVo.AddCompleted((bool b) => CtrlCloseUI());
                        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, disVo);

                    }
                });
            }, false, true);

    }

}
