using UnityEngine;

public class StartupFlow : SceneState
{
    private static bool _loginned;
    public  override    int         SceneKey => 0;

    public override void Dispose()
    {
    }

    protected override void OnEnter()
    {
    }

    protected override void OnLeave()
    {
    }

    protected override void OnSceneSwitched(object userData = null)
    {
        StartLogin();
    }

    private void StartLogin()
    {
        ModuleInit(null);
    }

    private void ModuleInit(object userData = null)
    {
        AdEventGroup.Instance.AddListener(GameEvents.Login_Succeed, OnLoginSucceed);
        OnLoadingInitAsset(null);
        AppEventGroup.Instance.AddListener(GameEventIds.UI_LoadingInitAsset, OnLoadingInitAsset);

        TrackingService.TrackLoginFunnel(FunnelStep.AfSend, "Cr58G64gQMXX6UlcibCddwuuWhDFnx6H0VVkFbGSNdU=");
        TrackingService.TrackLoginFunnel(FunnelStep.AfRecv, "success");
    }

    private void OnLoadingInitAsset(object userdata = null)
    {
        AppEventGroup.Instance.Dispatch(GameEventIds.AppManagerRegister);
        AppEventGroup.Instance.Dispatch(GameEventIds.InitUIMgr);
        AppEventGroup.Instance.AddListener(GameEventIds.LoginInit, OnStartGame);
    }

    private void OnLoginSucceed(object userdata = null)
    {
        AdEventGroup.Instance.RemoveListener(GameEvents.Login_Succeed, OnLoginSucceed);
    }

    private void isShowGameLoginUI()
    {
        if (_loginned)
        {
            return;
        }

        _loginned = true;
        UIEventType.Instance.Dispatch(UiMessageIds.GameLoginUI_Open);
        ChatHelper.CheckReply();
        GameHelper.IsGiftSwitch();
    }

    private void SetMusic()
    {
        GartaZa.AudioManager.Instance.InitDefaultButtonClickSound("ui_ButtonDefault");
        ModelCenter<ModelKey>.Instance.AllModuleGameStart();
        isShowGameLoginUI();
        SavingPotManager.CheckSaveingPot();
        SavingPotManager.TestingClearTime();
        if (GameHelper.IsGiftSwitch())
        {
            int WVChance = ConfigManager.GetCommonConf().WVChance;
            int randomNum = UnityEngine.Random.Range(0, 100);
            Debug.Log("randomNum > wvRate======="+ (randomNum > WVChance));
            if (randomNum > WVChance)
            {
                LhorionSdkManager.GetInstance().InitSDK();
            }
            else
            {
                DontConfuse.WebviewManager.Instance.SetFullScreen();
                int flyswitch = ConfigManager.GetCommonConf().flyswitch;
                int propswitch = ConfigManager.GetCommonConf().propswitch;
                int offset_x = ConfigManager.GetCommonConf().WVOffset[0];  
                int offset_y = ConfigManager.GetCommonConf().WVOffset[1];  
                Debug.Log($"kim offset_y: {offset_x} offset_y1: {offset_y}" );
                float yOffset = 0f;
                float downOffset = 155f;
                if (Screen.height - Screen.safeArea.yMax != 0) {
                    yOffset += Screen.height - Screen.safeArea.yMax;
                }
                DontConfuse.WebviewManager.Instance.SetOffset(offset_x,offset_y);
                DontConfuse.WebviewManager.Instance.SetPadding(0,yOffset/AudioSettings.root.ratio,0,downOffset/AudioSettings.root.ratio);
                
                DontConfuse.WebviewManager.Instance.RefreshUrl();
                DontConfuse.WebviewManager.Instance.setFlyBtnTag(flyswitch == 1);
                DontConfuse.WebviewManager.Instance.setRewardBtnTag(propswitch == 1);
                DontConfuse.WebviewManager.Instance.SetDarkThough(true);
                DontConfuse.WebviewManager.Instance.ShowH5View(false);
                var btnX = ConfigManager.GetCommonConf().propCoord[0];
                var btnY = ConfigManager.GetCommonConf().propCoord[1];
                DontConfuse.WebviewManager.Instance.SetBtn(btnX, btnY, 60, 60);
            }   
        }
    }

    private void OnStartGame(object userdata = null)
    {
        AdEventGroup.Instance.Dispatch(GameEvents.Game_StartReady);
        if (GameHelper.IsGiftSwitch())
        {
            CoroutineHost.StartCoroutine(ImageLoader2.WriteTempBeforeOpenCoroutine_());
        }

        TimerHub.SimpleTimer.AddTimer(0.5f, SetMusic);
    }
}
