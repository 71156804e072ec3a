/*
 * Holds the game's locally persisted values as static PersistentValue fields, each stored under a
 * string key with a default. Most fields are built through LineValue, which attaches a notifier.
 * When a value changes and the field has a message key, the notifier sends events on that key.
 * InitPreferences sets up the store after login. It registers the cloud save callback, wipes all
 * data when the player is new or the uid differs from the stored one, and then imports the JSON
 * save. The fields are static initializers, so they exist before InitPreferences runs and read
 * their defaults until the import fills them.
 */
using System;
using System.Collections.Generic;
using PrivoVel.Common.Base;
using PrivoVel.DataStorage;
using PrivoVel.NetKit;
//--------------------------------------------------------------------------------
// @type    : Class
// @name    : GameData
// @desc    : 本地持久化保存数据
//          : 后续如有添加修改, 请添加相应说明 
//--------------------------------------------------------------------------------
public static class GameData
{
	/// <summary>
	/// These two plain strings are not wrapped in PersistentValue, so they are not saved with the
	/// rest.
	/// </summary>
	public static string long_name;
	public static string short_name;

	/// <summary>
	/// Built directly, so the second argument is the default (true) and no change callback is
	/// attached.
	/// </summary>
	public static PersistentValue<bool> FirstLogin = new PersistentValue<bool>("FirstLogin", true, null, true);			//是否首次登录
	/// <summary>
	/// The default of -1 means no uid has been stored yet, so InitPreferences treats any real uid
	/// as a different player.
	/// </summary>
	public static PersistentValue<long> UserID = LineValue<long>("UserID", null, -1L);
	public static PersistentValue<long> NextOpenWheelStampTime = LineValue<long>("nextOpenWheelStampTime", null, 0L);
	public static PersistentValue<int> ThisDayWatchSlyderVideoNum = LineValue<int>("thisDayWatchSlyderVideoNum", null, 0);
	/// <summary>
	/// Has a message key, so each change is sent to listeners of "Preferences_currency101"; entries
	/// with a null key change without sending events.
	/// </summary>
	public static PersistentValue<int> Coin = LineValue<int>("coin", "Preferences_currency101", 0);
	public static PersistentValue<decimal> Ticket = LineValue<decimal>("ticket", "Preferences_currency102", 0);         //奖券（金币数）
	public static PersistentValue<int> MaxCurrency101 = LineValue<int>("maxCoin", null, 0);
	public static PersistentValue<string> PlayerName = LineValue<string>("playerName", "Preferences_playerName", null);
	public static PersistentValue<int> PlayerAvatarId = LineValue<int>("playerAvatarId", "Preferences_playerAvatarId", 0);
	public static PersistentValue<int> GameOfCount = LineValue<int>("gameOfCount", null, 0);
	public static PersistentValue<int> GameLevel = LineValue<int>("gameLevel", null, 1);
	public static PersistentValue<string> ExchangeAccount = LineValue<string>("exchangeAccount", null, null);
	public static PersistentValue<string> ExchangeName = LineValue<string>("exchangeName", null, null);
	public static PersistentValue<bool> IsShowRewardFly101 = LineValue<bool>("isShowRewardFly101", "Preferences_isShowRewardFly101", false);
	public static PersistentValue<bool> IsShowRewardFly102 = LineValue<bool>("isShowRewardFly102", null, false);
	public static PersistentValue<decimal> PlayReawrd111 = LineValue<decimal>("playReawrd111", "Preferences_playReawrd111", 0);
	public static PersistentValue<bool> IsShowRewardFly111 = LineValue<bool>("isShowRewardFly111", "Preferences_isShowRewardFly111", false);
	public static PersistentValue<bool> IsShowOpenReward = LineValue<bool>("isShowOpenReward", null, false);
	public static PersistentValue<bool> IsLastH5Tab = LineValue<bool>("isLastH5Tab", null, false);				//是否上一次打开h5
	public static PersistentValue<long> AdChFlyShowTime = LineValue<long>("adChFlyShowTime", null, 0L);
	public static PersistentValue<int> H5StayTime = LineValue<int>("h5StayTime", null, 0);
	public static PersistentValue<int> VideoWatchCount = LineValue<int>("videoWatchCount", null, 0);
	public static PersistentValue<decimal> MakeupTaskH5Time = LineValue<decimal>("makeupTaskH5Time", null, 0);
	public static PersistentValue<int> GameStartCount = LineValue<int>("gameStartCount", null, 0);
	public static PersistentValue<int> LoginGameTodayTimes = LineValue<int>("loginGameTodayTimes", null, 0);
	public static PersistentValue<string> Date = LineValue<string>("date", null, null);
	public static PersistentValue<int> ChLevel = LineValue<int>("ch_level", null, 0);
	/// <summary>
	/// Built directly with a null callback and false as the last argument, unlike the LineValue
	/// entries, which always pass true.
	/// </summary>
	public static PersistentValue<string> LevelData = new PersistentValue<string>("LevelData", null, null, false);
	public static PersistentValue<int> AdWatchCount = LineValue<int>("AdWatchCount", null, 0);
	public static PersistentValue<int> AvailableDiceRolls = LineValue<int>("AvailableDiceRolls", null, 0);
	public static PersistentValue<int> PropBackNum = LineValue<int>("propBackNum", null, 0);
	public static PersistentValue<int> PropRefreshNum = LineValue<int>("propRefreshNum", null, 0);
	public static PersistentValue<int> PropRemoveNum = LineValue<int>("propRemoveNum", null, 0);
	/// <summary>
	/// Starts at 3 instead of 0 for a player with no saved value.
	/// </summary>
	public static PersistentValue<int> ResurrectionState = LineValue<int>("resurrectionState", null, 3);
	public static PersistentValue<int> GameExperience = LineValue<int>("gameExperience", null, 0);
	public static PersistentValue<bool> GetFirstReaward = LineValue<bool>("getFirstReaward", null, false);
	public static PersistentValue<bool> NoviceGuide = LineValue<bool>("noviceGuide", null, false);
	public static PersistentValue<int> GameTime = LineValue<int>("gameTime", null, 0);
	public static PersistentValue<int> GameDay = LineValue<int>("gameDay", null, 0);
	/// <summary>
	/// Several unlock flags default to -1, which keeps an unset state apart from 0.
	/// </summary>
	public static PersistentValue<int> IsUnlockSecret = LineValue<int>("IsUnlockSecret", null, -1);
	public static PersistentValue<int> VipLevel = LineValue<int>("VipLevel", null, -1);
	public static PersistentValue<long> VipExpirationTime = LineValue<long>("VipExpirationTime", null, 0L);
	public static PersistentValue<int> IsUnlockLive = LineValue<int>("IsUnlockLive", null, -1);
	public static PersistentValue<string> curResVersion = new PersistentValue<string>("curResVersion", null, null, false);
	public static PersistentValue<bool> clearAllOrder = LineValue<bool>("clearAllOrder", null, false);
	public static PersistentValue<int> ArrowResultLevel = LineValue<int>("ArrowResultLevel", null, 1);
	public static PersistentValue<int> ArrowDarkTheme = LineValue<int>("ArrowDarkTheme", null, 1);
	public static PersistentValue<int> ArrowTheme = LineValue<int>("ArrowTheme", null, 0);
	public static PersistentValue<int> ExchangeModeToggle = LineValue<int>("ExchangeModeToggle", null, 1);
	public static PersistentValue<int> ExchangeProcessMode = LineValue<int>("ExchangeProcessMode", null, 1);
	public static PersistentValue<int> CHProcessMode = LineValue<int>("CHProcessMode", null, 1);
	public static PersistentValue<int> PettyState = LineValue<int>("PettyState", null, 0);
	public static PersistentValue<string> PettyAccount = LineValue<string>("PettyAccount", null, "");
	public static PersistentValue<string> PettyFirstName = LineValue<string>("PettyFirstName", null, "");
	public static PersistentValue<string> PettyLastName = LineValue<string>("PettyLastName", null, "");
	public static PersistentValue<string> PettyOrderID = LineValue<string>("PettyOrderID", null, "");
	public static PersistentValue<string> PettyDateTime = LineValue<string>("PettyDateTime", null, "");
	public static PersistentValue<int> PettyAmount = LineValue<int>("PettyAmount", null, 0);
	public static PersistentValue<int> PettyDataLimit = LineValue<int>("PettyDataLimit", null, 0);
	/// <summary>
	/// Collection-typed values get their empty default from a single instance created when the
	/// field is initialized.
	/// </summary>
	public static PersistentValue<List<long>> SignState = LineValue<List<long>>("signState", null, new List<long>());
	public static PersistentValue<List<ExchangeOrder>> MakeupTaskHistory = LineValue<List<ExchangeOrder>>("makeupTaskHistory", null, new List<ExchangeOrder>());
	public static PersistentValue<SaveData2> SaveObject = LineValue<SaveData2>("SaveObject", null, new SaveData2());
	public static PersistentValue<List<int>> SecretUnlockList = LineValue<List<int>>("SecretUnlockList", null, new List<int>());
	/// <summary>
	/// The direct constructor takes the default second and the callback third; here the default is
	/// an empty dictionary and there is no callback.
	/// </summary>
	public static PersistentValue<Dictionary<int, int>> SecretUnlockCd = new PersistentValue<Dictionary<int, int>>("SecretUnlockCd", new Dictionary<int, int>(), null, false);
	public static PersistentValue<Dictionary<int, int>> SecretUnlockADs = new PersistentValue<Dictionary<int, int>>("SecretUnlockADs", new Dictionary<int, int>(), null, true);
	public static PersistentValue<List<LiveData>> LiveDataList = new PersistentValue<List<LiveData>>("LiveDataList", new List<LiveData>(), null, true);
	public static PersistentValue<List<string>> ApplePayTransactionID = LineValue<List<string>>("ApplePayTransactionID", null, new List<string>());
	public static PersistentValue<Dictionary<int, LiveData>> LiveDataDic = new PersistentValue<Dictionary<int, LiveData>>("LiveDataDic", new Dictionary<int, LiveData>(), null, true);
	public static PersistentValue<List<int>> LevelUnlockList = new PersistentValue<List<int>>("LevelUnlockList", new List<int>(), null, true);
	public static PersistentValue<int> IsUnlockChat = LineValue<int>("IsUnlockChat", null, -1);
	/// <summary>
	/// Unlike the other collections, the default here is null, so readers must handle a missing
	/// chat list.
	/// </summary>
	public static PersistentValue<List<ChatHistory>> ChatData = new PersistentValue<List<ChatHistory>>("ChatData", null, null, false);
	public static PersistentValue<int> ChatNumber = LineValue<int>("ChatNumber", null, 0);
	public static PersistentValue<int> ChatFreeNumber = LineValue<int>("ChatFreeNumber", null, 0);
	public static PersistentValue<int> ChatRecoverDays = LineValue<int>("ChatRecoverDays", null, -1);
	/// <summary>
	/// The storage key "LevelUnlockListFree" differs from the field name; this and the next three
	/// values default to -1.
	/// </summary>
	public static PersistentValue<int> LevelUnlockFree = new PersistentValue<int>("LevelUnlockListFree", -1, null, true);
	public static PersistentValue<int> LevelUnlockAD = new PersistentValue<int>("LevelUnlockListAD", -1, null, true);
	public static PersistentValue<int> LevelUnlockSpecial = new PersistentValue<int>("LevelUnlockListSpecial", -1, null, true);
	public static PersistentValue<int> LevelUnlockVIP = new PersistentValue<int>("LevelUnlockListVIP", -1, null, true);
	public static PersistentValue<List<LevelInfo>> LevelUnlockListNew = new PersistentValue<List<LevelInfo>>("LevelUnlockListNew", new List<LevelInfo>(), null, true);
	public static PersistentValue<List<int>> NewWatchCd = new PersistentValue<List<int>>("NewWatchCd", new List<int>(), null, false);

	/// <summary>
	/// Must run after login, because it reads LoginKit's current result and would fail if that were
	/// null; jsonStr is the save payload passed to DataManager.
	/// </summary>
	public static void InitPreferences(string jsonStr)
	{
		// Lets CloudDataSaver.UpdateData run when DataManager saves.
		SingletonMonoBehaviour<DataManager>.Instance.AddSaveCallback(CloudDataSaver.UpdateData);
		PlayerLoginData loginData = SingletonMonoBehaviour<LoginKit>.Instance.CurrentLoginResult;
		// Example: the stored UserID is still the default -1 and the login uid is 42, so the check
		// is true and all local data is wiped.
		if (loginData.NewPlayer || loginData.Uid != UserID.Value)
		{
			SingletonMonoBehaviour<DataManager>.Instance.ClearAllData();
			// The uid is written after the wipe so that ClearAllData cannot erase it, and a later
			// login with the same uid keeps its data.
			UserID.Value = loginData.Uid;
			GameHelper.InitNewWatchCDList(true);
		}
		// Runs on every login, so after a player switch the watch CD list is initialised twice,
		// first with true and then with false.
		GameHelper.InitNewWatchCDList(false);
		// The import runs after any wipe, so the server JSON fills a cleared store, tagged with
		// the login's PlayDataVer.
		SingletonMonoBehaviour<DataManager>.Instance.ImportFromJson(jsonStr, loginData.PlayDataVer);
	}

	/// <summary>
	/// Wraps a key and default in a PersistentValue whose change callback is a fresh notifier that
	/// holds messageKey; the last argument is always true.
	/// </summary>
	private static PersistentValue<T> LineValue<T>(string key, string messageKey = null, T defaultValue = default(T))
	{
		PreferenceValueNotifier<T> notifier = new PreferenceValueNotifier<T>();
		notifier.messageKey = messageKey;
		return new PersistentValue<T>(key, defaultValue, new Action<T, T>(notifier.OnValueChanged), true);
	}

	/// <summary>
	/// One instance per persisted field; it only remembers the message key to dispatch on.
	/// </summary>
	private sealed class PreferenceValueNotifier<T>
	{
		public string messageKey;

		internal void OnValueChanged(T oldValue, T newValue)
		{
			EventArg<T> arg = new EventArg<T>() { oldValue = oldValue, newValue = newValue };
			// Null, empty or whitespace keys stop here, so the EventArg built above is discarded
			// and no event is sent.
			if (StringUtil.IsNullOrWhiteSpace(messageKey))
			{
				return;
			}
			// Two events go out per change: a typed one carrying the old and new values, and an
			// untyped one on StringEventHub with a null payload for listeners that only need to
			// know the key changed.
			EventDispatcher<PrefEventGroup<T>, string, EventArg<T>>.Instance.Dispatch(messageKey, arg);
			EventDispatcher<StringEventHub, string, object>.Instance.Dispatch(messageKey, null);
		}
	}
}
