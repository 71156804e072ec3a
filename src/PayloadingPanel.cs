/*
 * Tips-layer panel that closes itself after a delay. OnShow takes an optional delay, and
 * DOVirtual.DelayedCall then schedules HandleCtdwTimeOver, which calls CtrlCloseUI. It shows
 * without an open or close animation and without a mask.
 */
using DG.Tweening;

/// <summary>
/// Hot Payloading
/// </summary>
public class PayloadingPanel : UIBase
{
    PayloadingController uiRoot;
    PassViewModel viewModel;
    private LoadingIndicator PayloadingUI_PayloadingUI_UI;

    /// <summary>
    /// Seconds before the panel closes itself; this stays 5 unless OnShow receives a non-null
    /// argument.
    /// </summary>
    private int delayCloseSeconds = 5;

    /// <summary>
    /// UI構造函數
    /// </summary>
    public PayloadingPanel(PayloadingController root) : base(root)
    {
        uiName = "PayloadingUI";
        uiRoot = root;
    }

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_Lobby_03";
        config.assetName = "com_payloading";
        config.layerType = UILayer.Tips;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = false;
    }

    private void HandleCtdwTimeOver()
    {
        this.CtrlCloseUI();
    }

    protected override void OnHide()
    { }

    private void DelayCloseUIAndHallClose()
    {
        // The final true makes the delay ignore Time.timeScale, so a paused or slowed game still
        // closes the panel after the real number of seconds.
        DOVirtual.DelayedCall(delayCloseSeconds, HandleCtdwTimeOver, true);
    }

    /// <summary>
    /// Bind Model or ViewModel
    /// </summary>
    protected override void OnInitialize() { }

    /// <summary>
    /// OnShow your UI Componnet
    /// </summary>
    protected override void BindView()
    {
        PayloadingUI_PayloadingUI_UI = baseUI as LoadingIndicator;
    }

    protected override void OnShow(object args)
    {
        // A non-null argument must be a boxed int because the cast unboxes it. For example,
        // passing 3 closes the panel three seconds after it is shown, while a boxed long or float
        // throws InvalidCastException.
        if (args != null)
            delayCloseSeconds = (int)args;
        DelayCloseUIAndHallClose();
    }
}
