/// <summary>
/// Toast view on the Tips layer, with no mask and no open or close animation. OnShow writes the
/// TipsData text and plays ShowTransition, whose completion dispatches the close message with the
/// same data so TipsUI can recycle it. A show without TipsData calls CtrlCloseUI instead. Hiding
/// fades the toast out.
/// </summary>
public class TipsView : UIBase
{
    private TipsUI mbccontroll;

    private TipsQueueModel mJoastModel;

    private TipsToast mJoastUI;

    public TipsView(TipsUI a) : base(a)
    {
        uiName = "JoastUI";
        mbccontroll = a;
    }

    protected override void ConfigureUI(UIConfig a)
    {
        a.packageName = "ZM_Toast_23";
        a.assetName = "com_tips";
        a.layerType = UILayer.Tips;
        a.isNeedOpenAnim = false;
        a.isNeedCloseAnim = false;
        a.isNeedUIMask = false;
    }

    protected override void OnInitialize()
    {
    }

    protected override void OnHide()
    {
        GameUtils.FadeOut(mJoastUI, 0.3f, 0f);
    }

    protected override void BindView()
    {
        mJoastUI = baseUI as TipsToast;
    }

    protected override void OnShow(object args)
    {

        TipsData data = args as TipsData;

        if (data != null)
        {
            SetValue(data);
        }
        else
        {
            CtrlCloseUI();
        }
    }

    void SetValue(TipsData jsot)
    {
        mJoastUI.node_tips.text_tips.text = jsot.ValueStr;
        mJoastUI.ShowTransition.Play(() => UIDispatcher.Dispatch(UiMessageIds.SCTipsUI_Close, jsot));
    }
}
