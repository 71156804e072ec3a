/*
 * Chat unlock popup that plays three looping Spine effects when shown. It runs a stored callback
 * when hidden. OnShow calls unlockui, which places each effect on its anchor in the view, loops
 * "animation" on track 0 and binds the close button. OnHide invokes whatever callback FXManager
 * left in m_SpineCallBack.
 */
using GartaZa;

/// <summary>
///   <para>隐藏语音皮肤解锁</para>
/// </summary>
public class ChatUnlockUI : UIBase
{
    private ChatUnlockModule _ctrl;
    private ChatNumberHandler _handler;
    private ChatUnlockView _holder;

    /// <summary>
    /// Null until unlockui passes it by ref to FXManager.SetFx. It is read only in OnHide.
    /// </summary>
    private System.Action m_SpineCallBack;

    public ChatUnlockUI(ChatUnlockModule ctrl) : base(ctrl)
    {
        this.uiName = "ChatUnlockUI";
        _ctrl = ctrl;
    }
    
    /// <summary>
    /// Each SetFx result is used at once to start "animation" on track 0 with looping on, so all
    /// three effects repeat until the popup hides.
    /// </summary>
    void unlockui()
    {
        // All three effects share m_SpineCallBack through ref, so only what FXManager leaves in it
        // after the last call is kept for OnHide.
        FXManager.Instance.SetFx<Spine.Unity.SkeletonAnimation>(_holder.ani_parent, FxId.fx_chatunlock, ref m_SpineCallBack).state.SetAnimation(0, "animation",
            true);
        FXManager.Instance.SetFx<Spine.Unity.SkeletonAnimation>(_holder.ani_parent1, FxId.fx_chatunlock1, ref m_SpineCallBack).state.SetAnimation(0, "animation",
            true);
        FXManager.Instance.SetFx<Spine.Unity.SkeletonAnimation>(_holder.ani_parent2, FxId.fx_chatunlock2, ref m_SpineCallBack).state.SetAnimation(0, "animation",
            true);

        ButtonUtil.SetClick(_holder.btn_close, this.CtrlCloseUI, false, true);
        
    }

    #region UIBase

    ///<summary>UI信息初始化</summary>
    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "LG_Unlock";
        config.assetName = "com_chatUnlock";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    protected override void OnInitialize()
    { }

    ///<summary>UI初始化</summary>
    protected override void BindView()
    {
        // The `as` cast leaves _holder null if baseUI is not a ChatUnlockView.
        _holder = baseUI as ChatUnlockView;
    }

    ///<summary>UI打开</summary>
    ///<param name="args">界面参数</param>
    protected override void OnShow(object args)
    {
        unlockui();
    }

    protected override void RegisterListeners()
    { }

    protected override void UnregisterListeners()
    { }

    #endregion

    protected override void OnHide()
    {
        // The callback runs only if one was set. It is not cleared afterwards, so each OnHide on
        // this instance invokes it again.
        if (m_SpineCallBack != null)
        {
            m_SpineCallBack();
        }
    }
}
