/*
 * The choose-prop popup view. On each show it reads the current level state and the revival cost,
 * labels the gold button, and wires the ad and gold buttons for that state, plus thanks and close
 * buttons that lead to the end screen. The callbacks live in the other half of this partial class.
 */
using UnityEngine;
using UnityEngine.Events;

public partial class ChoosePropPanel : UIBase
{
    private PropChoosePopup UIBind;
    private ChoosePropController data;
    public ChoosePropPanel(ChoosePropController _model):base(_model)
    {
        uiName = "ChoosePropUI";
        this.data = _model;
    }

    protected override void BindView()
    {
        UIBind = baseUI as PropChoosePopup;
    }
    private void ChooseLevelStuff(int data)
    {
        int need_cost = ConfigManager.GetCommonConf().RevivalCoins;
        // State 3 shows both options: the ad moves to state 1 and gold to state 2. State 2 offers
        // only the ad, and state 1 only gold, both leading to state 0. Any other state leaves the
        // selected view and both buttons untouched.
        if (data == 3)
        {
            UIBind.state.selectedIndex = UIBind._State_all_;
            ButtonUtil.SetClick(UIBind.btn_ad,()=> AdCallback(1),false,true);
            ButtonUtil.SetClick(UIBind.btn_gold_buy,()=> GoldCallback(need_cost, 2),false,true);
        }
        else if(data == 2)
        {
            UIBind.state.selectedIndex = UIBind._State_ad;
            ButtonUtil.SetClick(UIBind.btn_ad, () => AdCallback(0), false, true);
        }
        else if(data == 1)
        {
            UIBind.state.selectedIndex = UIBind._State_gold;
            ButtonUtil.SetClick(UIBind.btn_gold_buy, () => GoldCallback(need_cost, 0), false, true);
        }
    }
    protected override void ConfigureUI(UIConfig param)
    {
        param.packageName = "ZM_Prop_09";
        param.assetName = "com_choose";
        param.layerType = UILayer.Popup;
        param.isNeedOpenAnim = false;
        param.isNeedCloseAnim = false;
        param.isNeedUIMask = true;
    }

    protected override void OnInitialize()
    {
    }

    protected override void OnHide()
    {
    }

    private void AddorUpdate_GlobalBtn()
    {
        int data = GameHelper.GetLevelstate();
        int need_cost = ConfigManager.GetCommonConf().RevivalCoins;
        // The cost is read from config again on each show, so the label and the amount charged
        // follow the current RevivalCoins.
        UIBind.btn_gold_buy.GetChild("text_gold").text = GameHelper.Get101Str(need_cost);
        ChooseLevelStuff(data);
        ButtonUtil.SetClick(UIBind.btn_thanks, EndCallback , false, true);
        ButtonUtil.SetClick(UIBind.btn_close, CloseCallBack, false, true);
    }
    protected override void OnShow(object args)
    {
        AddorUpdate_GlobalBtn();
    }
}
