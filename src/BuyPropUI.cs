/// <summary>
/// Popup that sells one more unit of the item whose index is passed to Open, at the gold price from
/// the common config. OnShow reads the index, selects the matching look, shows the price and wires
/// the buy and back buttons. BuyClick checks and deducts the gold, raises the stored count,
/// broadcasts the refresh messages and then closes.
/// </summary>
public class BuyPropUI : UIBase
{
    private BuyPropModule _module;

    private PropPanel _Block;

    int prop = 0;

    public BuyPropUI(BuyPropModule ctrl) : base(ctrl)
    {
        uiName = "BuyPropUI";
        _module = ctrl;
    }

    protected override void ConfigureUI(UIConfig op)
    {
        op.packageName = "ZM_Prop_09";
        op.assetName = "com_prop";
        op.layerType = UILayer.Popup;
        op.isNeedOpenAnim = false;
        op.isNeedCloseAnim = false;
        op.isNeedUIMask = true;
    }

    protected override void RegisterListeners()
    {

    }

    protected override void BindView()
    {
        _Block = baseUI as PropPanel;
    }

    private void BuyClick()
    {
        if (GameHelper.CheckGoldNumber(ConfigManager.GetCommonConf().Purchaseprops))
        {
            // Gold is deducted before the count rises, and both refresh messages go out before the
            // window closes; a count of 2 becomes 3.
            GameHelper.AddGold(-ConfigManager.GetCommonConf().Purchaseprops);
            int num = GameHelper.GetItemNumber(prop);
            num++;
            GameHelper.SetItemNumber(prop, num);
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Sheep_item_refresh, null);
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);

            GameHelper.ShowTips(("purchase_succ"), true);
            CtrlCloseUI();
        }
        else
        {
            GameHelper.ShowTips(("no_enough_gold"), true);
        }
    }

    protected override void OnShow(object data)
    {
        // The open argument must be a boxed int; null or any other type throws at this cast.
        prop = (int)data;
        _Block.prop.selectedIndex = prop;
        _Block.btn_buy.GetChild("text_gold").text = GameHelper.Get101Str(ConfigManager.GetCommonConf().Purchaseprops);
        ButtonUtil.SetClick(_Block.btn_buy, BuyClick, false, true);

        Press_PropUI(prop);
        Click();
    }

    protected override void OnInitialize()
    {

    }

    protected override void OnHide()
    {
        // Resets showGameUI to true on every close, whether or not a purchase happened.
        GameHelper.showGameUI = true;
    }

    private void Press_PropUI(int num)
    {
    }

    protected override void UnregisterListeners()
    {
    }

    protected override void OnOpenAnimation()
    {
    }

    private void Click()
    {
        // Back sends the close message that the module listens for, whereas BuyClick calls
        // CtrlCloseUI.
        ButtonUtil.SetClick(_Block.btn_back, () => { EventDispatcher<UIEventType, uint,
                object>.Instance.Dispatch(UiMessageIds.SheepwindowUI_Close, null);
        }, false, true);
    }
   
}
