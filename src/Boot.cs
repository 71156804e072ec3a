using GartaZa;
using UnityEngine;

/// <summary>
/// The first scene's object. It puts on the scene the objects the code expects to find there,
/// answers StartupFlow's AppManagerRegister (managers added to ManagerHub) and InitUIMgr (UI
/// packages, binders and registry; then every manager is initialised), and enters StartupFlow.
/// </summary>
public class Boot : MonoBehaviour
{
    private StartupFlow startupFlow;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // The scene's camera, which HallManager turns off under a web page.
        new GameObject("GameCamera").AddComponent<Camera>();
        gameObject.AddComponent<InputHelper>();
        gameObject.AddComponent<LevelManager>();
        gameObject.AddComponent<FreeWebViewManager>();
        gameObject.AddComponent<IAPPayManager>();
        gameObject.AddComponent<ErrorLogger>();
        gameObject.AddComponent<HotUpdateLauncher>();
        AppEventGroup.Instance.AddListener(GameEventIds.AppManagerRegister, OnAppManagerRegister);
        AppEventGroup.Instance.AddListener(GameEventIds.InitUIMgr, OnInitUIMgr);
    }

    private void Start()
    {
        startupFlow = new StartupFlow();
        startupFlow.Enter();
    }

    // The app coming back to the front (as after the web pay page): HallManager polls pending web orders.
    private void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus) AppEventGroup.Instance.Dispatch(AppLifecycleEventIds.App_Focus_True);
    }

    private void OnAppManagerRegister(object args)
    {
        ManagerHub hub = ManagerHub.Instance;
        hub.AddManagerOnce(SceneSwitchManager.Instance);
        hub.AddManagerOnce(TimerIManager.Instance);
        hub.AddManagerOnce(FXManager.Instance);
        hub.AddManagerOnce(ModelCenter<ModelKey>.Instance);
        hub.AddManagerOnce(NetworkManager.Instance);
        hub.AddManagerOnce(HallManager.Instance);
    }

    private void OnInitUIMgr(object args)
    {
        AppEventGroup.Instance.RemoveListener(GameEventIds.InitUIMgr, OnInitUIMgr);
        StartupRegistrar.AutoRegisterCommonPackages();
        StartupRegistrar.AutoRegisterBinder();
        ModuleRegistrar.AutoRegisterModel();
        ModuleRegistrar.AutoRegisterCtrl();
        ModuleRegistrar.AutoRegisterUICtrl();
        ModuleRegistrar.AutoRegisterUIType();
        ManagerHub.Instance.InitializeAllManagers();
        AppEventGroup.Instance.Dispatch(GameEventIds.UI_DisplayLoadingUI);
    }
}
