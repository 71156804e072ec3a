/*
 * Loads and serves game configuration after login. Init registers OnGetConfig for the server
 * GetConfig event, and that handler starts ConfigLoader with the login result's setting name and
 * CDN URL. Two callbacks then take over: BuildGameBoardConfig fills the exchange display lists,
 * collects GameBoard tables and rebuilds the web lists, while OnConfigLoadProgress, on a
 * successful result, runs ApplyLoadedConfig to set resource URLs, start predownloads and dispatch
 * startup events. The static getters choose between a base list type and an alternate list type
 * according to IsOrganic, and pick the resource version the same way. All cached lists and strings
 * are static, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using GartaZa;
using PrivoVel.Common.Base;
using PrivoVel.ConfigLoader;
using PrivoVel.NetKit;
using UnityEngine;

public class ConfigManager : ManagerBase
{
    /// <summary>
    /// Holds the wvthrough values joined by '|', one for each distinct wvType among entries whose
    /// webType isn't 2. SetGameUrlConfig rebuilds it.
    /// </summary>
    public static string web_through_str;
    /// <summary>
    /// Keeps the full GameUrlConfig list from the last SetGameUrlConfig call.
    /// </summary>
    private static List<GameUrlConfig> ci_list;
    /// <summary>
    /// Holds entries with webType 2 whose isMagic matches the gift switch: 1 when the switch is on,
    /// 0 when it is off.
    /// </summary>
    public static List<GameUrlConfig> light_weblist = new List<GameUrlConfig>();

    /// <summary>
    /// Holds every entry whose webType isn't 2, including entries that share a wvType.
    /// </summary>
    public static List<GameUrlConfig> dark_weblist = new List<GameUrlConfig>();

    /// <summary>
    /// Rebuilds all three outputs from the loaded config. The lists and the string are cleared
    /// first, so calling it again doesn't pile up entries. BuildGameBoardConfig calls it at its
    /// end.
    /// </summary>
    public static void SetGameUrlConfig()
    {
        light_weblist.Clear();
        dark_weblist.Clear();
        web_through_str = "";
        ci_list = GetConfig<GameUrlConfig>();

        List<int> temp = new List<int>();
        for (int i = 0; i < ci_list.Count; i++)
        {
            // A webType 2 entry whose isMagic doesn't match the current switch state goes into
            // neither list.
            if (ci_list[i].webType == 2)
            {
                if (GameHelper.IsGiftSwitch() && ci_list[i].isMagic == 1)
                {
                    light_weblist.Add(ci_list[i]);
                }
                else if (!GameHelper.IsGiftSwitch() && ci_list[i].isMagic == 0)
                {
                    light_weblist.Add(ci_list[i]);
                }
            }
            else
            {
                dark_weblist.Add(ci_list[i]);
                // Only the first entry of each wvType adds to the string. Example: (wvType 1,"a"),
                // (1,"b"), (3,"c") build "a|c|", which the trim below turns into "a|c".
                if (!temp.Contains(ci_list[i].wvType))
                {
                    web_through_str += ci_list[i].wvthrough;
                    web_through_str += "|";
                    temp.Add(ci_list[i].wvType);
                }
            }
        }

        // With no dark entries the string stays empty, and Remove(-1) would throw, so the trailing
        // '|' is cut only when something was added.
        if (web_through_str.Length > 0)
        {
            web_through_str = web_through_str.Remove(web_through_str.Length - 1);
        }
        Debug.Log("light_weblist-----" + light_weblist.Count);
        Debug.Log("dark_weblist-----" + dark_weblist.Count);
        Debug.Log("////////////////////////");
    }

    //拉取成功后 开始加载全局配置
    private void OnConfigLoadProgress(ConfigLoadResult state)
    {
        // Every state is logged, but only Successful goes on to apply the config.
        Debug.Log(string.Format("配置加载状态{0}", state));
        if (state == ConfigLoadResult.Successful)
        {
            ApplyLoadedConfig();
        }
    }

    /// <summary>
    /// Gives the same result as GetSecretAlbumsConfig, GetAlbumConfigAlt and
    /// GetAlbumConfigFallback.
    /// </summary>
    public static List<SecretAlbumConfig> GetAlbumConfigList()
    {
        return GetConfigByChannel<SecretAlbumConfig, SecretAlbumAConfig>();
    }

    public static List<SecretAlbumConfig> GetAlbumConfigAlt()
    {
        return GetConfigByChannel<SecretAlbumConfig, SecretAlbumAConfig>();
    }

    public static List<SecretAlbumConfig> GetAlbumConfigFallback()
    {
        return GetConfigByChannel<SecretAlbumConfig, SecretAlbumAConfig>();
    }

    /// <summary>
    /// Returns ResVersion1 when IsOrganic is true and ResVersion otherwise. GetResVersionOrganic,
    /// GetResVersionLegacy, GetResVersionSafe and GetConfigResVersion use the same selection.
    /// </summary>
    public static string GetResVersionByMode()
    {
        if (!IsOrganic())
        {
            return GetCommonConf().ResVersion;
        }

        return GetCommonConf().ResVersion1;
    }

    public static string GetResVersionOrganic()
    {
        if (!IsOrganic())
        {
            return GetCommonConf().ResVersion;
        }

        return GetCommonConf().ResVersion1;
    }

    public static string GetResVersionLegacy()
    {
        if (!IsOrganic())
        {
            return GetCommonConf().ResVersion;
        }

        return GetCommonConf().ResVersion1;
    }

    public static string GetResVersionSafe()
    {
        if (!IsOrganic())
        {
            return GetCommonConf().ResVersion;
        }

        return GetCommonConf().ResVersion1;
    }

    public static List<AdImageLibraryConfig> GetAdConfigList()
    {
        return GetConfigByChannel<AdImageLibraryConfig, AdImageLibraryAConfig>();
    }

    public static List<AdImageLibraryConfig> GetAdConfigListB()
    {
        return GetConfigByChannel<AdImageLibraryConfig, AdImageLibraryAConfig>();
    }

    public static List<AdImageLibraryConfig> GetAdConfigListC()
    {
        return GetConfigByChannel<AdImageLibraryConfig, AdImageLibraryAConfig>();
    }

    public static List<FreeImageLibraryConfig> GetFreeImageListA()
    {
        return GetConfigByChannel<FreeImageLibraryConfig, FreeImageLibraryAConfig>();
    }

    public static List<FreeImageLibraryConfig> GetFreeImageListC()
    {
        return GetConfigByChannel<FreeImageLibraryConfig, FreeImageLibraryAConfig>();
    }

    public static List<VipImageLibraryConfig> GetVipConfigA()
    {
        return GetConfigByChannel<VipImageLibraryConfig, VipImageLibraryAConfig>();
    }

    public static List<VipImageLibraryConfig> GetVipConfigB()
    {
        return GetConfigByChannel<VipImageLibraryConfig, VipImageLibraryAConfig>();
    }

    public static List<VipImageLibraryConfig> GetVipConfigC()
    {
        return GetConfigByChannel<VipImageLibraryConfig, VipImageLibraryAConfig>();
    }

    public static List<SpecialImageLibraryConfig> GetSpecialConfigA()
    {
        return GetConfigByChannel<SpecialImageLibraryConfig, SpecialImageLibraryAConfig>();
    }

    public static List<SpecialImageLibraryConfig> GetSpecialConfigB()
    {
        return GetConfigByChannel<SpecialImageLibraryConfig, SpecialImageLibraryAConfig>();
    }

    /// <summary>
    /// Reads the same CommonConfig as GetCommonConf.
    /// </summary>
    public static CommonConfig GetCommonConfigA()
    {
        return ConfigLoader.Instance.GetConfig<CommonConfig>();
    }

    public static CommonConfig GetCommonConfigB()
    {
        return ConfigLoader.Instance.GetConfig<CommonConfig>();
    }

    /// <summary>
    /// Follows the pattern of IsOrganic with a fixed attribution string. It is true only when the
    /// gift switch is on, the attribution equals that string and CommonConfig.non is 1.
    /// </summary>
    public static bool IsOrganicAttributionA()
    {
        bool a = false;
        if (GameHelper.IsGiftSwitch() && TCJPLYRM1xJTSDK.AppInfo.attribution == "iWealh5fC4suJQTb82psZpCcemTDYXL1t+54mBQ0cGo=")
        {
            a = GetCommonConf().non == 1;
        }

        return a;
    }

    public static bool IsOrganicAttributionB()
    {
        bool a = false;
        if (GameHelper.IsGiftSwitch() && TCJPLYRM1xJTSDK.AppInfo.attribution == "oCipZYoQqGIm6oBdrvqHAqiTBca4qyj0pN4v5nJ2+bU=")
        {
            a = GetCommonConf().non == 1;
        }

        return a;
    }

    public static bool IsOrganicAttributionC()
    {
        bool a = false;
        if (GameHelper.IsGiftSwitch() && TCJPLYRM1xJTSDK.AppInfo.attribution == "PVNCwwEFi9ECnXfxmAn08ZZsoWqj5fQAtMCr4cLvr/E=")
        {
            a = GetCommonConf().non == 1;
        }

        return a;
    }

    public static bool IsOrganicAttributionD()
    {
        bool a = false;
        if (GameHelper.IsGiftSwitch() && TCJPLYRM1xJTSDK.AppInfo.attribution == "wnGnRT+mjXn0tg6xAwzVO/XcCldK9ldeQQ5BWaoPEu0=")
        {
            a = GetCommonConf().non == 1;
        }

        return a;
    }

    public static List<FreeImageLibraryConfig> GetFreeImageConfig()
    {
        return GetConfigByChannel<FreeImageLibraryConfig, FreeImageLibraryAConfig>();
    }

    public static List<SecretAlbumConfig> GetSecretAlbumsConfig()
    {
        return GetConfigByChannel<SecretAlbumConfig, SecretAlbumAConfig>();
    }

    public static List<FreeImageLibraryConfig> GetFreeImageListB()
    {
        return GetConfigByChannel<FreeImageLibraryConfig, FreeImageLibraryAConfig>();
    }

    public static List<SpecialImageLibraryConfig> GetSpecialImageConfig()
    {
        return GetConfigByChannel<SpecialImageLibraryConfig, SpecialImageLibraryAConfig>();
    }

    public static string GetConfigResVersion()
    {
        if (!IsOrganic())
        {
            return GetCommonConf().ResVersion;
        }

        return GetCommonConf().ResVersion1;
    }

    public static CommonConfig GetCommonConf()
    {
        return ConfigLoader.Instance.GetConfig<CommonConfig>();
    }

    //获取广告图配置
    public static List<AdImageLibraryConfig> GetADImageConfig()
    {
        return GetConfigByChannel<AdImageLibraryConfig, AdImageLibraryAConfig>();
    }

    /// <summary>
    /// All three conditions must hold. CommonConfig is read only after the gift switch and
    /// attribution checks pass, because &amp;&amp; stops at the first false.
    /// </summary>
    public static bool IsOrganic()
    {
        bool a = false;
        if (GameHelper.IsGiftSwitch() && TCJPLYRM1xJTSDK.AppInfo.attribution == "organic")
        {
            a = GetCommonConf().non == 1;
        }

        return a;
    }

    public static List<VipImageLibraryConfig> GetVIPImageConfig()
    {
        return GetConfigByChannel<VipImageLibraryConfig, VipImageLibraryAConfig>();
    }

    public static List<LiveConfig> GetLiveConfig()
    {
        return GetConfigByChannel<LiveConfig, LiveAConfig>();
    }

    public static List<LevelUnlockConfig> GetLevelUnlockConfig()
    {
        return GetConfigByChannel<LevelUnlockConfig, LevelUnlockAConfig>();
    }

    /// <summary>
    /// Looks up the loader entry stored as List&lt;T&gt;. A missing entry gives an empty list
    /// instead of null, so callers can iterate without checking.
    /// </summary>
    public static List<T> GetConfig<T>() where T : class
    {
        List<T> res = ConfigLoader.Instance.GetConfig<List<T>>();
        return res
               ?? new List<T>();
    }

    /// <summary>
    /// When IsOrganic is true and the alternate List&lt;TargetList&gt; exists, it is converted to
    /// List&lt;Target&gt; through a JSON round trip. Properties are matched by name, names Target
    /// lacks are dropped, and Target members absent from the source keep their defaults. In every
    /// other case the base List&lt;Target&gt; from GetConfig is returned.
    /// </summary>
    private static List<Target> GetConfigByChannel<Target, TargetList>() where Target : class
    {
        if (IsOrganic())
        {
            List<TargetList> configList = ConfigLoader.Instance.GetConfig<List<TargetList>>();
            if (configList != null)
            {
                string json = JsonConvert.SerializeObject(configList);
                List<Target> res = JsonConvert.DeserializeObject<List<Target>>(json);
                return res;
            }
        }

        return GetConfig<Target>();
    }

    void ApplyLoadedConfig()
    {
        TrackingService.TrackLoginFunnel(FunnelStep.LoadFinish, "");

        // The trailing slash is trimmed so each join has one separator. Example: "base/" with
        // version "v2" gives "base/v2/".
        string url = LoginKit.Instance.CurrentLoginResult.CdnURL.TrimEnd('/');

        ImageLoader2.imgUrl = url + "/" + GetConfigResVersion() + "/";
        LiveVideoManager.videoBaseUrl = url + "/" + GetConfigResVersion() + "/";
        PreDownloadManager.StartDownloadAlbumsPicture();
        PreDownloadManager.StartDownloadSecretPicture();
        PreDownloadManager.StartDownloadLivePicture();
        // The three server defaults are copied only while the stored ExchangeProcessMode is
        // negative. Values already stored survive later config loads.
        if (GameData.ExchangeProcessMode.Value < 0)
        {
            GameData.ExchangeModeToggle.Value = GetCommonConf().ExchangeModeToggle;
            GameData.ExchangeProcessMode.Value = GetCommonConf().ExchangeProcessMode;
            GameData.CHProcessMode.Value = GetCommonConf().CHProcessMode;
        }

        // These events fire only after the URLs and modes are set, so listeners see the applied
        // config.
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.NetLoadingUI_Close, null);
        EventDispatcher<AppEventGroup, uint, object>.Instance.Dispatch(GameEventIds.LoginInit, null);
        EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.Game_StartBefore, null);
        SavingPotManager.ResetHistory();
    }

    /// <summary>
    /// Removes the GetConfig listener that Init added.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        RemoveListeners();
    }

    /// <summary>
    /// Runs as the loader's OnFinished callback. The display lists are filled first, then the
    /// GameBoard tables are registered, and the web lists are rebuilt last.
    /// </summary>
    private void BuildGameBoardConfig()
    {
        ParseExchangeLists();
        GameConfigTable config = new GameConfigTable();
        foreach (var key in ConfigLoader.Instance.GetJsonKeys())
        {
            if (key.StartsWith("GameBoard"))
            {
                // Example: "GameBoard_3" goes to slot 3. "GameBoard" or "GameBoard_x" goes to slot
                // 1. A later key with the same slot overwrites an earlier one.
                int gameflag = 1;
                string[] parts = key.Split('_');
                if (parts.Length > 1 && int.TryParse(parts[1], out int id))
                {
                    gameflag = id;
                }

                if (ConfigLoader.Instance.TryGetJsonValue(key, out object obj))
                {
                    // A key that fails to convert is logged and skipped, and the remaining keys
                    // are still processed.
                    try
                    {
                        List<LevelConfig> cfgList = ConvertExtensions.As<List<LevelConfig>>(obj, null, null, null);
                        if (cfgList != null)
                        {
                            config.game_conf[gameflag] = cfgList;
                        }
                        else
                        {
                            Log2.ConfigLoader.Warning("GameBoard 配置 " + key + " 反序列化为空", true);
                        }
                    }
                    catch (Exception e)
                    {
                        Log2.ConfigLoader.Error("GameBoard 配置 " + key + " 反序列化失败: " + e.Message, true);
                    }
                }
            }
        }

        ConfigLoader.Instance.AddConfig(config);
        SetGameUrlConfig();
    }

    private void RemoveListeners()
    {
        // A new delegate built from the same method and target compares equal, so this removes the
        // handler added in RegisterListeners.
        EventDispatcher<ServerEventGroup, uint, object>.Instance.RemoveListener(ServerMessageIds.GetConfig, new System.Action<object>(OnGetConfig));
    }

    /// <summary>
    /// Passing false skips Init, which leaves the GetConfig listener unregistered.
    /// </summary>
    public ConfigManager(bool a = true)
    {
        if (a)
        {
            Init();
        }
    }

    /// <summary>
    /// Only the first row of each config is used. Its user_name and amount fields are split on
    /// commas into the matching static display lists. A missing or empty config leaves the previous
    /// lists in place.
    /// </summary>
    void ParseExchangeLists()
    {
        List<ExchangeRecordConfig> mg_namelist = GetConfig<ExchangeRecordConfig>();

        if (mg_namelist != null && mg_namelist.Count > 0)
        {
            ExchangeDisplayLists.config_name_list = mg_namelist[0].user_name.Split(",").ToList();
            ExchangeDisplayLists.config_money_list = mg_namelist[0].amount.Split(",").ToList();
        }

        List<ExchangeRecordConfig2> rj_namelist = GetConfig<ExchangeRecordConfig2>();

        if (rj_namelist != null && rj_namelist.Count > 0)
        {
            ExchangeDisplayLists2.config_name_list = rj_namelist[0].user_name.Split(",").ToList();
            ExchangeDisplayLists2.config_money_list = rj_namelist[0].amount.Split(",").ToList();
        }

        List<LevelAttemptConfig> ch_namelist = GetConfig<LevelAttemptConfig>();

        if (ch_namelist != null && ch_namelist.Count > 0)
        {
            LevelAttemptDisplayLists.config_name_list = ch_namelist[0].user_name.Split(",").ToList();
            LevelAttemptDisplayLists.config_money_list = ch_namelist[0].amount.Split(",").ToList();
        }
    }

    void RegisterListeners()
    {
        EventDispatcher<ServerEventGroup, uint, object>.Instance.AddListener(ServerMessageIds.GetConfig, new System.Action<object>(OnGetConfig));
    }

    /// <summary>
    /// Sealed, so subclasses can't skip listener registration.
    /// </summary>
    public sealed override void Init()
    {
        base.Init();
        RegisterListeners();
    }

    void OnGetConfig(object a)
    {
        TrackingService.TrackLoginFunnel(FunnelStep.LoadBegin, "");
        PlayerLoginData loginInfo = LoginKit.Instance.CurrentLoginResult;
        // The three callbacks report the load state, each entry that fails to parse, and
        // completion.
        ConfigLoader.Instance.Init(new ConfigLoadOptions
        {
            SettingName = loginInfo.Setting,
            BaseUrl = loginInfo.CdnURL,
            OnLoadCompleted = OnConfigLoadProgress,
            OnConfigEntry = (key, value) =>
            {
                // Each failed entry is logged as an error with its key and message.
                Debug.LogError("配置解析错误 " + key + "  错误信息：" + value);
            },
            OnFinished = BuildGameBoardConfig
        });
    }
}
