/*
 * Runs lobby entry and return by listening for game start, open and exit game, web-page open and
 * app focus events, then dispatching UI open and close messages and switching background music. On
 * focus return it completes a pending payment, refreshes the web view when the day changes, and
 * may grant a return reward within a daily limit and a cooldown. Game start rolls a random bonus
 * chance, opens the lobby, and may go straight into the bonus mode or an unlock screen. It also
 * turns on the counting flag, so Update can raise one-second, five-second and per-frame events.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

namespace GartaZa
{
    public class HallManager : BaseUnityManager<HallManager>
    {
        /// <summary>
        /// Stays false until OnGameStart, so Update raises no events before the lobby is entered.
        /// </summary>
        private bool _IsCountDown;
        private MakeupTaskManager _makeupTaskManager;
        private RateUsManager _rateUsManager;
        private RewardController _rewardController;
        private ConsumeService _consumeService;
        private Camera gameCamera;

        #region 生命周期管理

        /// <summary>
        /// The handlers are registered on three separate dispatcher groups and are not removed
        /// here.
        /// </summary>
        public override void Init()
        {
            Action<object> gamestart = new Action<object>(OnGameStart);
            Action<object> opengame = new Action<object>(OpenGame);
            EventDispatcher<AdEventGroup, uint, object>.Instance.AddListener(GameEvents.Game_Start, gamestart);
            EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.OpenGame, opengame);
            EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.ExitGame, new Action<object>(OnBackMainScene));
            EventDispatcher<AdEventGroup, uint, object>.Instance.AddListener(GameEvents.open_wb, new Action<object>(OpenWb));
            EventDispatcher<AppEventGroup, uint, object>.Instance.AddListener(AppLifecycleEventIds.App_Focus_True, new Action<object>(OnFocusReturn));
            Init_HallManager();
        }

        void Init_HallManager()
        {
            _makeupTaskManager = new MakeupTaskManager(true);
            _rateUsManager = new RateUsManager(true);
            _rewardController = new RewardController(true);
            _consumeService = new ConsumeService(true);
        }

        private void OnFocusReturn(object obj = null)
        {
            // The flag is cleared before success is reported, so one focus return reports a
            // payment only once.
            if (PayManager.isPay)
            {
                PayManager.isPay = false;
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.PayloadingUI_Close, null);
                PayManager.Instance.PaySuccess();
            }

            // Only the day of the month is compared with the stored value; the default of 0 never
            // equals a real day.
            int day = PlayerPrefs.GetInt("Dayreftimes", 0);
            // ToLocalTime treats the unspecified-kind epoch as UTC. Adding the current seconds
            // then gives today's local date.
            var dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            dt = dt.AddSeconds(GameHelper.GetNowTime(true));
            int day2 = dt.Day;
            if (day != day2 && GameHelper.GetCommonModel() != null)
            {
                DontConfuse.WebviewManager.Instance.RefreshUrl();
            }

            // The return reward: TurnOffRewardsRate percent, at most TurnOffRewardslimit a day and
            // TurnOffRewardsCD seconds after the last one; the count restarts on a new day.
            var save = SaveManager.GetSaveObject();
            var common = GameHelper.GetCommonModel();
            long now = GameHelper.GetNowTime();
            // For example, with limit 3, a 600-second cooldown and a rate of 20, the reward is
            // possible only when at least 600 seconds have passed since the last one and today's
            // count is below 3 (or the stored day differs), and then with a 0.2 chance.
            if (common != null && (save.TurnOffDay != day2 || save.TurnOffNumbers < common.TurnOffRewardslimit)
                && now - save.TurnOffTime >= common.TurnOffRewardsCD && GameUtils.GetBoolByChance(common.TurnOffRewardsRate / 100f))
            {
                // A new day restarts the count at 1; otherwise the count goes up by one.
                save.TurnOffNumbers = save.TurnOffDay == day2 ? save.TurnOffNumbers + 1 : 1;
                save.TurnOffDay = day2;
                save.TurnOffTime = now;
                SaveManager.SaveDataFunc();
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.GoldRewardUI_Open, null);
            }
        }

        void OnGameStart(object obj)
        {
            // roomrate is a percent, so 30 gives a 0.3 chance of the bonus flag.
            bool _Rain = GameUtils.GetBoolByChance(ConfigManager.GetCommonConf().roomrate / 100f);
            Open_Hall(_Rain);
            // A new player gets the first-run guide over the first lobby; its start button sets NoviceGuide.
            if (!GameData.NoviceGuide.Value)
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.GuideViewUI_Open, null);
            }
            _IsCountDown = true;
            PayRequest shop = new PayRequest()
            {
                sku = "",
                amount = 0,
                currency = "USD",
                shopName = "",
                type = ""
            };
            IapPurchaseService.SetShopMapValue();
            // The bonus mode is opened only when the gift switch is off and the random roll passes.
            if (!GameHelper.IsGiftSwitch() && _Rain)
            {
                // Below the MultiModal level the bonus mode opens directly. At or above it, the
                // unlock screen opens instead, unless the current level is already in the unlock
                // list.
                if (GameHelper.GetLevel() < GameHelper.GetCommonModel().MultiModal)
                {
                    OpenGame(_Rain);
                }
                else
                {
                    // 首次进入大厅可能会获取不到礼物开关配置
                    if (!GameHelper.IsGiftSwitch() && !GameData.LevelUnlockListNew.Value.Any(a => a.level_ == GameHelper.GetLevel()))
                    {
                        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.UnlockLevelNewUI_Open, true);
                    }
                    else
                    {
                        OpenGame(_Rain);
                    }
                }
            }

            TrackingService.TrackLoginFunnel(FunnelStep.EnterHall);
            GameHelper.CheckVipExpiration();
            // The memory monitor is started with the configured ClearRAM value after the lobby has
            // opened.
            MemoryMonitor.StartMemoryMonitor(ConfigManager.GetCommonConf().ClearRAM);
            if (GameHelper.IsGiftSwitch())
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.BroadcastUI_Open, null);
            }
        }

        void Open_Hall(object obj = null)
        {
            // A null argument means no bonus, so MainUI opens with false.
            bool _Rain = false;
            if (obj != null)
            {
                _Rain = (bool)obj;
            }

            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.RainPlayUI_Close, null);
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.RewardAniUI_Close, null);
            SingletonUnity<AudioManager>.Instance.StopBGM();
            SingletonUnity<AudioManager>.Instance.PlayBGM("hall_bgm", true);

            // With the gift switch on, the lobby shows the arrow game UI instead of the main UI.
            if (GameHelper.IsGiftSwitch())
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.ArrowGameUI_Open, null);
            }
            else
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.MainUI_Open, _Rain);
            }

            GameHelper.PlayGameTimeEvent(1);
            MemoryMonitor.CleanMemoryMonitor();
        }

        /// <summary>
        /// Does nothing while the gift switch is on; otherwise it swaps the lobby UI for the bonus
        /// mode and its music.
        /// </summary>
        void OpenGame(object obj)
        {
            if (!GameHelper.IsGiftSwitch())
            {
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.MainTabUI_Close, null);
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.MainUI_Close, null);
                EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.RainPlayUI_Open, null);
                SingletonUnity<AudioManager>.Instance.StopBGM();
                SingletonUnity<AudioManager>.Instance.PlayBGM("game_bgm", true);
            }
        }

        /// <summary>
        /// Passes null, so there is no bonus flag, and then opens MainUI with null whatever the
        /// gift switch is.
        /// </summary>
        void OnBackMainScene(object obj)
        {
            Open_Hall(null);
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.MainUI_Open, null);
        }

        void OpenWb(object obj)
        {
            // Any payload that is not H5Data is ignored.
            var data = obj as H5Data;
            if (data is null) return;
            // The game camera is disabled before the H5 page opens, and broadcasts are hidden.
            SetCameraVisible(false);
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.H5UI_Open, data);
            EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.hideBroadCast, null);
        }

        public void SetCameraVisible(bool visible)
        {
            if (gameCamera == null)
            {
                // Looked up once by name and cached for later calls.
                gameCamera = GameObject.Find("GameCamera").GetComponent<Camera>();
            }

            if (gameCamera != null)
            {
                gameCamera.enabled = visible;
            }
            else
            {
                Debug.LogError("GameCamera reference not found!");
            }
            GameHelper.ShowSheepPlayUI(visible);
        }
        
        public void GetGalleryNet(int imageID, Action<bool> action = null)
        {
            StartCoroutine(ImageLoader2.GetGalleryFromNet(imageID, action));
        }
        
        #endregion

        #region 倒计时管理
        
        public event Action OneSecondTick;
        public event Action FiveSecondTick;
        public event Action FrameUpdate;
        private float _hallFishTimer = 0f;
        private float _recLeftTimeTimer = 0f;
        public void Update()
        {
            if (!_IsCountDown)
            {
                return;
            }
            FrameUpdate?.Invoke();
            // Both timers reset to zero rather than subtracting, so the fraction past each
            // threshold is dropped and ticks come at least one or five seconds apart.
            _hallFishTimer += Time.deltaTime;
            _recLeftTimeTimer += Time.deltaTime;
            if (_hallFishTimer >= 1f)
            {
                _hallFishTimer = 0f;
                OneSecondTick?.Invoke();
            }
            
            if (_recLeftTimeTimer >= 5f)
            {
                _recLeftTimeTimer = 0f;
                FiveSecondTick?.Invoke();
            }
        }
        #endregion
        
        #region 本地缓存
        
        public void AddChangeGiftSwitch(Action action)
        {
        }
        
        public void RemoveChangeGiftSwitch(Action action)
        {
        }
        #endregion
        #region H5 状态管理
        private bool _isInH5 = false;
        public int openTipsTimes = 0;
        public void SetInH5(bool isInH5)
        {
            _isInH5 = isInH5;
        }

        #endregion
    }


}
/// <summary>
/// Payload for the web-page open event, read from the JSON keys "normal" and "url".
/// </summary>
public class H5Data
{
    [JsonProperty("normal")]
    public bool normal;

    [JsonProperty("url")]
    public string url;
    
}
