/// <summary>
/// Shows a common tips dialog on the loading layer and runs an optional caller callback when its
/// button is pressed. TipsViewModule listens on MessageCenter for the two tips message ids, builds
/// a TipsView2 on open and closes it on close. Like the other UI controllers, it clears its view
/// reference on every close. TipsView2 loads the com_tips asset and fades it in on open and out on
/// hide. In OnShow it binds btn_relog to invoke the callback and then close itself through
/// CtrlCloseUI. TipsViewInstance exposes the last bound instance statically.
/// </summary>
public class TipsViewModule : UIControllerBase
{
    uint UIOpenMsgID = UiMessageIds.TipsViewUI_Open;
    uint UICloseMsgID = UiMessageIds.TipsViewUI_Close;
    TipsView2 uiLogic;
    ThreeDaysGiftSubView uiView;
    protected override void OnBindUI()
    {
    }
    protected override void OnUnbindUI()
    {
    }
    /// <summary>
    /// 打开UI
    /// </summary>
    public override void OpenUI(object args = null)
    {
        // Repeated opens while the dialog exists are dropped, so a callback passed with a second
        // open is never wired.
        if (uiLogic == null)
        {
            uiLogic = new TipsView2(this);
            uiLogic.Open(args);
        }
    }
    /// <summary>
    /// 关闭UI
    /// </summary>
    public override void CloseUI(object args = null)
    {
        if (uiLogic != null && uiLogic.isClose == false)
        {
            uiLogic.Close();
        }
        uiLogic = null;
    }
    /// <summary>
    /// 获取打开UI事件
    /// </summary>
    public override uint GetOpenUIMsg(string uiName)
    {
        return UIOpenMsgID;
    }
    /// <summary>
    /// 获取关闭UI事件
    /// </summary>
    public override uint GetCloseUIMsg(string uiName)
    {
        return UICloseMsgID;
    }
    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(UIOpenMsgID, new System.Action<object>(OpenUI));
        MessageCenter.AddListener(UICloseMsgID, new System.Action<object>(CloseUI));
    }
    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(UIOpenMsgID, new System.Action<object>(OpenUI));
        MessageCenter.RemoveListener(UICloseMsgID, new System.Action<object>(CloseUI));
    }
}
public class TipsViewInstance : ModuleBase
{
    private UnlockLevelSubView subView;
    public static TipsViewInstance Instance { get; private set; }
    protected override void OnBindUI()
    {
        Instance = this;
    }
    protected override void OnUnbindUI()
    {
        Instance = null;
    }
}
public class TipsView2 : UIBase
{
    TipsViewModule uiOwner;
    ThreeDaysGiftSubView uiView;
    TipsDialog2 assetUIView;
    public TipsView2(TipsViewModule owner) : base(owner)
    {
        uiName = "TipsViewUI";
        uiOwner = owner;
    }
    protected override void ConfigureUI(UIConfig assetConf)
    {
        assetConf.packageName = "ZM_Common_01";
        assetConf.assetName = "com_tips";
        assetConf.layerType = UILayer.Loading;
    }
    protected override void RegisterListeners()
    {
    }
    protected override void UnregisterListeners()
    {
    }
    protected override void OnInitialize()
    {
    }
    protected override void BindView()
    {
        assetUIView = baseUI as TipsDialog2;
    }
    protected override void OnOpenAnimation()
    {
        GameUtils.FadeIn(assetUIView, 0.3f, 0f);
    }
    /// <summary>
    /// callback
    /// </summary>
    /// <param name="args"></param>
    protected override void OnShow(object args)
    {
        // When not null, args must be a System.Action; any other type makes the cast throw, and
        // null leaves btn_relog without a handler from this view.
        if(args != null)
        {
            ListenClose((System.Action)args);
        }
    }
    private void ListenClose(System.Action callback)
    {
        ButtonUtil.SetClick(assetUIView.btn_relog, delegate
        {
            // The callback runs before CtrlCloseUI, so whatever it starts happens while the dialog
            // is still open.
            callback?.Invoke();
            CtrlCloseUI();
        }, false, true);
    }
    protected override void OnHide()
    {
        GameUtils.FadeOut(assetUIView, 0.3f, 0f);
    }
}
