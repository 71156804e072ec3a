/// <summary>
/// <see cref="GuideViewPanelManager"/> 的主要操作逻辑 面板绑定UI脚本
/// </summary>
public class GuideViewPanel : UIBase
{
    private GuideViewPanelManager owner;

    private GuideViewModel model;

    GuideView vb;

    protected ProgressBar guideBase;

    protected int guideStep;
    /// <summary>
    /// Passed by ref to SetFx each time the panel is shown, so SetFx may write to it.
    /// </summary>
    private System.Action onFxIdle;

    public GuideViewPanel(GuideViewPanelManager owner) : base(owner)
    {
        uiName = "GuideViewUI";
        this.owner = owner;
    }

    protected override void ConfigureUI(UIConfig vo)
    {
        vo.packageName = "ZM_Novice_21";
        vo.assetName = "com_guide";
        vo.layerType = UILayer.Loading;
        vo.isNeedOpenAnim = false;
        vo.isNeedCloseAnim = false;
        vo.isNeedUIMask = false;
    }

    protected override void OnHide()
    { }

    protected override void BindView()
    {
        vb = baseUI as GuideView;
    }

    protected override void OnShow(object data)
    {
        // The start button becomes touchable, and the hand effect under finger_parent starts
        // looping its idle animation on track 0, only after 0.7 seconds.
        TimerHub.SimpleTimer.AddTimer(0.7f, () =>
        {
            vb.btn_new_start.touchable = true;
            GartaZa.SingletonUnity<GartaZa.FXManager>.Instance.SetFx<Spine.Unity.SkeletonAnimation>(vb.finger_parent, FxId.fx_hand_pre, ref onFxIdle).state.SetAnimation(0, "idle", true);
        });
        ButtonUtil.SetClick(vb.btn_new_start, () =>
            {
                // Sets the NoviceGuide flag and gameType 0 before OpenGame is dispatched, and only
                // then closes this panel.
                GameData.NoviceGuide.Value = true;
                GameHelper.gameType = 0;
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.OpenGame, null);
                CtrlCloseUI();
            }, false, true);
    }

    DG.Tweening.Tweener fingerTweener;
}
