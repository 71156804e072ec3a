using DG.Tweening;
using GartaZa;
using UnityEngine;

/// <summary>
/// A screen. Its controller creates it and calls Open; Open builds the view named by ConfigureUI,
/// puts it on its layer and runs the hooks in this order: OnInitialize, BindView,
/// RegisterListeners, OnShow(args), OnOpenAnimation, then OnUpdate every frame if asked for.
/// Close runs UnregisterListeners and OnHide, then takes the view away.
/// </summary>
public abstract class UIBase
{
    // Length of the open and close animations asked for by the config.
    private const float AnimSeconds = 0.3f;

    private readonly UIControllerBase owner;
    private UIConfig config;

    public string uiName;
    public UiComponent baseUI;
    // The blocker behind the view when the config asks for a mask.
    protected UiComponent uiMask;

    public bool isClose { get; private set; }

    protected UIEventType UIDispatcher => UIEventType.Instance;

    protected UIBase(UIControllerBase owner)
    {
        this.owner = owner;
    }

    public void Open(object args)
    {
        config = new UIConfig();
        ConfigureUI(config);
        baseUI = (UiComponent)ObjectFactory.CreateObject(config.packageName, config.assetName);
        UiComponent layer = SingletonUnity<UIManager>.Instance.GetLayer(config.layerType);
        if (config.isNeedUIMask)
        {
            uiMask = new UiComponent { name = "mask" };
            uiMask.SetSize(AudioSettings.root.width, AudioSettings.root.height);
            layer.AddChild(uiMask);
        }
        layer.AddChild(baseUI);
        SingletonUnity<UIManager>.Instance.AddUI(this);
        if (config.isNeedOpenAnim)
        {
            // Touches wait until the open animation is over.
            baseUI.touchable = false;
            DOVirtual.DelayedCall(AnimSeconds, () => baseUI.touchable = true);
        }

        OnInitialize();
        BindView();
        RegisterListeners();
        OnShow(args);
        // A screen may close itself while showing.
        if (isClose) return;
        OnOpenAnimation();
        if (config.isTickUpdate) EngineLoop.Tickers += Tick;
    }

    public void Close()
    {
        if (isClose) return;
        isClose = true;
        if (config.isTickUpdate) EngineLoop.Tickers -= Tick;
        UnregisterListeners();
        OnHide();
        SingletonUnity<UIManager>.Instance.RemoveUI(this);
        if (config.isNeedCloseAnim)
        {
            DOVirtual.DelayedCall(AnimSeconds, DisposeView);
        }
        else
        {
            DisposeView();
        }
    }

    /// <summary>
    /// Closes through the controller, so it drops its reference to this screen too.
    /// </summary>
    public void CtrlCloseUI()
    {
        owner.CloseUI();
    }

    public virtual void OnSwitchLanguage()
    {
    }

    private void Tick(float deltaTime)
    {
        OnUpdate();
    }

    private void DisposeView()
    {
        uiMask?.Dispose();
        baseUI.Dispose();
    }

    // Sets the package item, layer and options of the view.
    protected virtual void ConfigureUI(UIConfig config)
    {
    }

    // Before the view is bound: models and other state the screen keeps.
    protected virtual void OnInitialize()
    {
    }

    // Picks the view's parts, e.g. `view = baseUI as SomePanel`.
    protected virtual void BindView()
    {
    }

    protected virtual void RegisterListeners()
    {
    }

    protected virtual void UnregisterListeners()
    {
    }

    // Fills the view from the open argument.
    protected virtual void OnShow(object args)
    {
    }

    // The screen's own entrance, e.g. a fade-in; runs right after OnShow.
    protected virtual void OnOpenAnimation()
    {
    }

    // Every frame while open, when the config sets isTickUpdate.
    public virtual void OnUpdate()
    {
    }

    // Undoes what the screen set up while it was open.
    protected virtual void OnHide()
    {
    }
}
