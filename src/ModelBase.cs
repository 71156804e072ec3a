/// <summary>
/// Runs a model's lifecycle. Init caches the six shared bus and model-center singletons into
/// fields, then calls the OnSetupModel, OnInitModel and OnLoadModel hooks in that order. Dispose
/// calls OnUnbindModel, OnDisposeModel and OnUnloadModel, then nulls those fields. Subclasses must
/// implement OnLoadModel and OnUnloadModel; the other hooks are empty unless overridden. Most
/// public methods run one of three sequences: Dispose followed by Init, the Init steps alone, or
/// the Dispose steps alone. The rest call only the OnNewModel, OnStartUpModel or OnGameStartModel
/// hook.
/// </summary>
public abstract class ModelBase
{
    public string modelName;
    private string cachedName;

    protected ModelKey uiManager;
    protected SideEventHub gameEventBus;
    protected AdEventGroup uiEventBus;
    protected UIEventType uiMessageBus;
    protected StringEventHub stringEventBus;
    protected GameEventGroup rewardEventBus;

    public void New()
    {
        OnNewModel();
    }

    public void ResumeModel()
    {
        OnStartUpModel();
    }

    public void ReloadModel()
    {
        // Dispose runs first, so the hooks and bus references set by the earlier Init are released
        // before CacheBusReferences fetches them again.
        Dispose();
        Init();
    }

    public void Init()
    {
        // Runs before the hooks, so the bus fields are set while they run; the fields are null
        // before the first call and after ClearBusReferences.
        CacheBusReferences();  
        OnSetupModel();
        OnInitModel();
        OnLoadModel();
    }

    public void ShutdownModel()
    {
        OnUnbindModel();
        OnDisposeModel();
        OnUnloadModel();
        // Runs last, so the unbind, dispose and unload hooks can still reach the buses.
        ClearBusReferences();
    }

    public void ReactivateModel()
    {
        OnStartUpModel();
    }

    protected virtual void CacheBusReferences()
    {
        // Each field takes the shared Instance of its dispatcher; the string event bus is keyed by
        // string, the others by uint.
        uiManager = ModelCenter<ModelKey>.Instance;
        gameEventBus = EventDispatcher<SideEventHub, uint, object>.Instance;
        uiEventBus = EventDispatcher<AdEventGroup, uint, object>.Instance;
        uiMessageBus = EventDispatcher<UIEventType, uint, object>.Instance;
        stringEventBus = EventDispatcher<StringEventHub, string, object>.Instance;
        rewardEventBus = EventDispatcher<GameEventGroup, uint, object>.Instance;
    }

    /// <summary>
    /// Called last in Init, after OnSetupModel and OnInitModel.
    /// </summary>
    protected abstract void OnLoadModel(); 

    protected virtual void OnStartUpModel()
    {
    }

    public void RestartModel()
    {
        Dispose();
        Init();
    }

    protected ModelBase()
    {
    }

    /// <summary>
    /// Called after OnUnbindModel and OnDisposeModel and before the bus fields are cleared.
    /// </summary>
    protected abstract void OnUnloadModel();

    protected virtual void OnSetupModel()
    {
    }

    protected virtual void OnUnbindModel()
    {
    }

    protected virtual void ClearBusReferences()
    {
        uiManager = null;
        gameEventBus = null;
        uiEventBus = null;
        uiMessageBus = null;
        stringEventBus = null;
        rewardEventBus = null;
    }

    protected virtual void OnGameStartModel()
    {
    }

    public void BeginGame()
    {
        OnGameStartModel();
    }

    public void TearDownModel()
    {
        OnUnbindModel();
        OnDisposeModel();
        OnUnloadModel();
        ClearBusReferences();
    }

    protected virtual void OnInitModel()
    {
    }

    public void EnableModel()
    {
        OnStartUpModel();
    }

    public void RebuildModel()
    {
        Dispose();
        Init();
    }

    public void RecreateModel()
    {
        OnNewModel();
    }

    public void RebuildModelCore()
    {
        Dispose();
        Init();
    }

    public void LoadModel()
    {
        CacheBusReferences();
        OnSetupModel();
        OnInitModel();
        OnLoadModel();
    }

    public void GameStart()
    {
        OnGameStartModel();
    }

    public void ReinitModel()
    {
        OnNewModel();
    }

    protected virtual void OnDisposeModel()
    {
    }

    public void StartUp()
    {
        OnStartUpModel();
    }

    public void ContinueGame()
    {
        OnGameStartModel();
    }

    public void ResumeGame()
    {
        OnGameStartModel();
    }

    public void Dispose()
    {
        OnUnbindModel();
        OnDisposeModel();
        OnUnloadModel();
        ClearBusReferences();
    }

    public void CreateModelInstance()
    {
        OnNewModel();
    }

    protected virtual void OnNewModel()
    {
    }

    public void Reset()
    {
        Dispose();
        Init();
    }

    public void ReleaseModel()
    {
        OnUnbindModel();
        OnDisposeModel();
        OnUnloadModel();
        ClearBusReferences();
    }
}
