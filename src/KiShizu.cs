/*
 * StartupRegistrar hands UI package names to GartaZa.UIManager and calls BindAll on a fixed list
 * of binder classes. Four of its methods run that same list in the same order. SaveData2 is the
 * serializable record of player progress. SaveManager caches one SaveData2 from
 * GameData.SaveObject in a static field and uses it to answer whether a battle pass, ad task, time
 * task or level task reward has been reached but not yet recorded as claimed. Writing is requested
 * through SaveDataFunc or SaveGameProgress, which both call GameData.SaveObject.Save.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 启动时自动注册界面包与绑定
/// </summary>
public static class StartupRegistrar
{
	public static void AutoRegisterCommonPackages()
	{
		// The list order is the order in which the names reach RegisterCommonPackages.
		var names = new List<string>
		{
			     "ZM_Common_01",
			     "LG_Common"
		 
		};
		GartaZa.UIManager.Instance.RegisterCommonPackages(names);
	}
 
	/// <summary>
	/// The binders run strictly in this order, ending with MainPackageBinder, so any ordering
	/// dependency between them is fixed here.
	/// </summary>
	public static void AutoRegisterBinder()
    {
                 UiComponentBinder.BindAll();
 
                 LoadingBackgroundBinder.BindAll();
 
                 SignInBinder.BindAll();
 
                 SettingsBinder.BindAll();
 
                 LoginRegistrar.BindAll();
 
                 LobbyPackageBinder.BindAll();
 
                 ResultUiBinder.BindAll();
 
                 GameViewBinder.BindAll();
 
                 PropBinder.BindAll();
 
                 RewardBinder.BindAll();
 
                 ExtensionBinder.BindAll();
 
                 TaskViewBinder.BindAll();
 
                 ComponentBinder.BindAll();
 
                 PackageRegistrar.BindAll();
 
                 PackRegistrar.BindAll();
 
                 StoreBinder.BindAll();
 
                 BottomPanelBinder.BindAll();
 
                 MailPackageBinder.BindAll();
 
                 GuideBinder.BindAll();
 
                 DialogBinder.BindAll();
 
                 FxBinder.BindAll();
 
                 PackageBinder2.BindAll();
 
                 LoadingBinder.BindAll();
 
                 PrivacyBinder.BindAll();
 
                 NetIdleRegistrar.BindAll();
 
                 RecordBinder.BindAll();
 
                 ThreeDaysGiftBinder.BindAll();
 
                 RewardPanelBinder.BindAll();
 
                 LuckyGiftBinder.BindAll();
 
                 GameResultBinder.BindAll();
 
                 MainPackageBinder2.BindAll();
 
                 PackageBinder.BindAll();
 
                 VipPackageBinder.BindAll();
 
                 AlbumPackageBinder.BindAll();
 
                 LiveBinder.BindAll();
 
                 AlbumBinder.BindAll();
 
                 UnlockPackageBinder.BindAll();
 
                 EggBinder.BindAll();
 
                 FlyBinder.BindAll();
 
                 ArrowGameBinder.BindAll();
 
                 ThemeBinder.BindAll();
 
                 PettyPackageBinder.BindAll();
 
                 MainPackageBinder.BindAll();
 
      
    }
    /// <summary>
    /// Makes the same calls in the same order as AutoRegisterBinder; a binder added to or removed
    /// from one list needs the same change in the other three to keep them in step.
    /// </summary>
    public static void BindAllModulesAgain()
    {
                 UiComponentBinder.BindAll();
 
                 LoadingBackgroundBinder.BindAll();
 
                 SignInBinder.BindAll();
 
                 SettingsBinder.BindAll();
 
                 LoginRegistrar.BindAll();
 
                 LobbyPackageBinder.BindAll();
 
                 ResultUiBinder.BindAll();
 
                 GameViewBinder.BindAll();
 
                 PropBinder.BindAll();
 
                 RewardBinder.BindAll();
 
                 ExtensionBinder.BindAll();
 
                 TaskViewBinder.BindAll();
 
                 ComponentBinder.BindAll();
 
                 PackageRegistrar.BindAll();
 
                 PackRegistrar.BindAll();
 
                 StoreBinder.BindAll();
 
                 BottomPanelBinder.BindAll();
 
                 MailPackageBinder.BindAll();
 
                 GuideBinder.BindAll();
 
                 DialogBinder.BindAll();
 
                 FxBinder.BindAll();
 
                 PackageBinder2.BindAll();
 
                 LoadingBinder.BindAll();
 
                 PrivacyBinder.BindAll();
 
                 NetIdleRegistrar.BindAll();
 
                 RecordBinder.BindAll();
 
                 ThreeDaysGiftBinder.BindAll();
 
                 RewardPanelBinder.BindAll();
 
                 LuckyGiftBinder.BindAll();
 
                 GameResultBinder.BindAll();
 
                 MainPackageBinder2.BindAll();
 
                 PackageBinder.BindAll();
 
                 VipPackageBinder.BindAll();
 
                 AlbumPackageBinder.BindAll();
 
                 LiveBinder.BindAll();
 
                 AlbumBinder.BindAll();
 
                 UnlockPackageBinder.BindAll();
 
                 EggBinder.BindAll();
 
                 FlyBinder.BindAll();
 
                 ArrowGameBinder.BindAll();
 
                 ThemeBinder.BindAll();
 
                 PettyPackageBinder.BindAll();
 
                 MainPackageBinder.BindAll();

 
      
    }
	/// <summary>
    /// Builds the auto register binder.
    /// </summary>
	public static void BindAllModulesThird()
    {
 
                 // Same call sequence as AutoRegisterBinder, starting with UiComponentBinder and
                 // ending with MainPackageBinder.
                 UiComponentBinder.BindAll();
 
                 LoadingBackgroundBinder.BindAll();
 
                 SignInBinder.BindAll();
 
                 SettingsBinder.BindAll();
 
                 LoginRegistrar.BindAll();
 
                 LobbyPackageBinder.BindAll();
 
                 ResultUiBinder.BindAll();
 
                 GameViewBinder.BindAll();
 
                 PropBinder.BindAll();
 
                 RewardBinder.BindAll();
 
                 ExtensionBinder.BindAll();
 
                 TaskViewBinder.BindAll();
 
                 ComponentBinder.BindAll();
 
                 PackageRegistrar.BindAll();
 
                 PackRegistrar.BindAll();
 
                 StoreBinder.BindAll();
 
                 BottomPanelBinder.BindAll();
 
                 MailPackageBinder.BindAll();
 
                 GuideBinder.BindAll();
 
                 DialogBinder.BindAll();
 
                 FxBinder.BindAll();
 
                 PackageBinder2.BindAll();
 
                 LoadingBinder.BindAll();
 
                 PrivacyBinder.BindAll();
 
                 NetIdleRegistrar.BindAll();
 
                 RecordBinder.BindAll();
 
                 ThreeDaysGiftBinder.BindAll();
 
                 RewardPanelBinder.BindAll();
 
                 LuckyGiftBinder.BindAll();
 
                 GameResultBinder.BindAll();
 
                 MainPackageBinder2.BindAll();
 
                 PackageBinder.BindAll();
 
                 VipPackageBinder.BindAll();
 
                 AlbumPackageBinder.BindAll();
 
                 LiveBinder.BindAll();
 
                 AlbumBinder.BindAll();
 
                 UnlockPackageBinder.BindAll();
 
                 EggBinder.BindAll();
 
                 FlyBinder.BindAll();
 
                 ArrowGameBinder.BindAll();
 
                 ThemeBinder.BindAll();
 
                 PettyPackageBinder.BindAll();
 
                 MainPackageBinder.BindAll();
 
    }
	/// <summary>
	/// The fourth copy of the binder sequence; keep its order identical to the other three.
	/// </summary>
	public static void BindAllModulesFourth()
    {
                 UiComponentBinder.BindAll();
 
                 LoadingBackgroundBinder.BindAll();
 
                 SignInBinder.BindAll();
 
                 SettingsBinder.BindAll();
 
                 LoginRegistrar.BindAll();
 
                 LobbyPackageBinder.BindAll();
 
                 ResultUiBinder.BindAll();
 
                 GameViewBinder.BindAll();
 
                 PropBinder.BindAll();
 
                 RewardBinder.BindAll();
 
                 ExtensionBinder.BindAll();
 
                 TaskViewBinder.BindAll();
 
                 ComponentBinder.BindAll();
 
                 PackageRegistrar.BindAll();
 
                 PackRegistrar.BindAll();
 
                 StoreBinder.BindAll();
 
                 BottomPanelBinder.BindAll();
 
                 MailPackageBinder.BindAll();
 
                 GuideBinder.BindAll();
 
                 DialogBinder.BindAll();
 
                 FxBinder.BindAll();
 
                 PackageBinder2.BindAll();
 
                 LoadingBinder.BindAll();
 
                 PrivacyBinder.BindAll();
 
                 NetIdleRegistrar.BindAll();
 
                 RecordBinder.BindAll();
 
                 ThreeDaysGiftBinder.BindAll();
 
                 RewardPanelBinder.BindAll();
 
                 LuckyGiftBinder.BindAll();
 
                 GameResultBinder.BindAll();
 
                 MainPackageBinder2.BindAll();
 
                 PackageBinder.BindAll();
 
                 VipPackageBinder.BindAll();
 
                 AlbumPackageBinder.BindAll();
 
                 LiveBinder.BindAll();
 
                 AlbumBinder.BindAll();
 
                 UnlockPackageBinder.BindAll();
 
                 EggBinder.BindAll();
 
                 FlyBinder.BindAll();
 
                 ArrowGameBinder.BindAll();
 
                 ThemeBinder.BindAll();
 
                 PettyPackageBinder.BindAll();
 
                 MainPackageBinder.BindAll();
 
      
    }
	/// <summary>
    /// Registers the common packages.
    /// </summary>
	public static void RegisterEncodedPackages()
	{
		// Unlike the plain names in AutoRegisterCommonPackages, these entries are opaque strings,
		// and this method passes them to RegisterCommonPackages unchanged.
		var names = new List<string>
		{
			     "0nmbyYEUIHCMljF6UQBKFjLhpJiu79vuQhrNpMv2IpQ=",
			     "JOjfFrWmVfvJ3jOzZLV819BsO7UWtVPinqyHZ0Z8pZY="
		 
		};
		GartaZa.UIManager.Instance.RegisterCommonPackages(names);
	}

}

/// <summary>
/// Only public fields are stored. A fresh object starts with empty claim lists, a three-slot
/// usePropsNum array, three_gift_got_index at 1, and attribution holding the text "null" rather
/// than a null reference.
/// </summary>
[Serializable]
public class SaveData2
{
	//是否已经领取改挑战通行证
	public bool is_get_battlepass;
	//下次金币减半时间0
	public int  _goldtime0;
	//下次金币减半时间1
	public int _goldtime1;
	//下次金币减半时间2
	public int _goldtime2;
	//下次金币减半时间3
	public int _goldtime3;
	//下次金币减半时间4
	public int _goldtime4;
	/// <summary>
	/// No initializer, so on a new object this array, like dark_Dayref and max_pay_object, stays
	/// null unless deserialization fills it.
	/// </summary>
	public int[] _goldtime;
	public bool have_slot;
	//挑战通行证可以开始时间
	public int battle_pass_time;
	//可以看广告前台倒计时
	public int _watch_ad_cd;
	//卡牌层数
	public int card_layer;
	//牌库数量
	public int all_card_numbers;
	//登录天数
	public int login_day;
	//登录小时
	public int login_hour;
	public int ch_people;
	public float ch_people_1;
	public float ch_people_2;
	//礼包弹框领取标记
	public bool is_get_packreward;
	//去广告弹框领取标记
	public bool is_get_removead;
	public bool is_autopack_show;
	public int is_autopack_show_day;
	//开始计时
	public long start_time;
	//清推计数
	public int clear_number;
	//去广告次数上限
	public int remove_ad_time;
	public int this_time_cardtype;
	//已经获得礼包的天数
	public List<int>				dark_Dayref;
	//最高充值记录
	public PaymentRecord max_pay_object;
	//存钱罐
	public float saveingpot_ch;
	//上一个存钱罐
    public float last_saveingpot_ch;
	//上次支付失败二阶礼包弹框时间
	public long		failed_pack_time;
	//上一次领取三天行礼包的时间
	public long last_got_three_gift_time;
	//领取状态
	public bool is_get_ThreeDaysGift;
	//三日礼包已领取档位
	public int three_gift_got_index = 1;
	//广告点击次数
	public int watchRewardADnumbers;
	//广告时长
	public double watchRewardAD_value;
	//获得大额度奖励自增长
	public int LargeRewardNum;
	//播放插屏自增长
	public int InterstitialPLayNum;
	//类关闭次数
	public int TurnOffNumbers;
	//关闭天数
	public int TurnOffDay;
	//关闭计时
	public long TurnOffTime;
	//砸蛋计时
	public int crush_egg_time;
	//挑战通行证免费已领取档位
	public List<int> battle_pass_freelist = new List<int>();
	//挑战通行证付费已领取档位
	public List<int> battle_pass_paylist = new List<int>();
	//每日任务已领取
	public List<int> pass_task_record = new List<int>();
	//日常任务已领取
	public List<int> time_task_record = new List<int>();
	//广告任务已领取
	public List<int> ad_task_record = new List<int>();
	//记录使用道具次数
	public int[] usePropsNum = new int[3];
	//存钱罐历史记录
	public List<SavingPotEntry> saveingpot_history = new List<SavingPotEntry>();
	//归因
	public string attribution = "null";
}

/// <summary>
/// All members are static and share the single cached _saveObject, so every reward check reads the
/// same claim lists.
/// </summary>
public class SaveManager
{
	/// <summary>
	/// Gets the red.
	/// </summary>
	/// <returns><c>true</c> if a battle pass reward can be claimed, <c>false</c> otherwise.</returns>
	public static bool getRed()
	{
		// Reflects only the battle pass state; the ad, time and level task checks below do not
		// feed into this result.
		return			battlepassred();
	}
	/// <summary>
	/// Determines whether a battle pass reward can be claimed.
	/// </summary>
	/// <returns><c>true</c> if a reward can be claimed; otherwise, <c>false</c>.</returns>
	public static bool HasClaimableBattlePassReward()
	{
		var dopassLevel         = GameHelper.GetBattleLv();
		var freeList			= GetSaveObject().battle_pass_freelist;
		
		// Battle pass levels are numbered from 1 to the config count inclusive, and the level
		// number itself is what the claim lists store. Example: battle level 3, five config
		// entries, freeList {1, 2}: i=3 passes 3 >= 3 and is absent from the list, so the result
		// is true.
		for (var i = 1; i <= ConfigManager.GetConfig<PassportRewardConfig>().Count; i++)
		{
			var adlvel = dopassLevel >= i;
			if (adlvel && !freeList.Contains(i))
			{
				return true;
			}
		}
		
		// The paid track is checked only after the whole free track is claimed, and only once the
		// pass has been bought; levels above the current battle level never count on either track.
		if (GetSaveObject().is_get_battlepass)
		{
			var paylist = GetSaveObject().battle_pass_paylist;
			
			for (var j = 1; j <= ConfigManager.GetConfig<PassportRewardConfig>().Count; j++)
			{
				var adVideo = dopassLevel >= j;
				if (adVideo && !paylist.Contains(j))
				{
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Gets the item.
	/// </summary>
	/// <returns>SaveData2.</returns>
	public static SaveData2 EnsureSaveObject()
	{
		// Fills the shared cache on first call; if GameData.SaveObject.Value is null the field
		// stays null and the next call tries again.
		if (_saveObject == null)
		{
			_saveObject = GameData.SaveObject.Value;
		}
		return _saveObject;
	}
	/// <summary>
	/// Determines whether an ad task reward can be claimed.
	/// </summary>
	/// <returns><c>true</c> if a reward can be claimed, <c>false</c> otherwise.</returns>
	public static bool AdTaskred()
	{
		var adList = GetSaveObject().ad_task_record;
		
		// Ad tasks are matched by their config id, not by loop index as in the battle pass checks.
		for (var i = 0; i < ConfigManager.GetConfig<AdTaskConfig>().Count; i++)
		{
			var adValue = ConfigManager.GetConfig<AdTaskConfig>()[i].tol_num;
			var adVideo = GameData.VideoWatchCount.Value;
			// Example: tol_num 5 with 5 videos watched meets the threshold, and if that task's id
			// is absent from ad_task_record the method returns true.
			var adToff	= adVideo >= adValue;
			var content = !adList.Contains(ConfigManager.GetConfig<AdTaskConfig>()[i].id);
			
			if (adToff)
			{
				if (content){
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Gets the item.
	/// </summary>
	/// <returns>SaveData2.</returns>
	public static SaveData2 EnsureSaveObjectCopy()
	{
		// Shares _saveObject with GetSaveObject, so whichever accessor runs first decides which
		// object all of them return.
		if (_saveObject == null)
		{
			_saveObject = GameData.SaveObject.Value;
		}
		return _saveObject;
	}

	/// <summary>
	/// Once filled, the cache is not refreshed, so a later change to GameData.SaveObject.Value is
	/// not seen until this field is set back to null.
	/// </summary>
	public static SaveData2 _saveObject;
	public static float pay_time;
	public static float rm_time;
	/// <summary>
	/// Gets the save object.
	/// </summary>
	/// <returns>SaveData2.</returns>
	public static SaveData2 GetSaveObject()
	{
		// Every reward check in this class reads through this accessor.
		if (_saveObject == null)
		{
			_saveObject = GameData.SaveObject.Value;
		}
		return _saveObject;
	}
	/// <summary>
	/// Saves the data func.
	/// </summary>
	public static void SaveDataFunc()
	{
		// Persists through GameData.SaveObject, not through the cached field directly.
		GameData.SaveObject.Save();
	}
	/// <summary>
	/// Determines whether a battle pass reward can be claimed.
	/// </summary>
	/// <returns><c>true</c> if a reward can be claimed; otherwise, <c>false</c>.</returns>
	public static bool HasClaimableBattlePassRewardAlt()
	{
		// Applies the same free-then-paid rule as battlepassred and gives the same result for the
		// same state.
		var dopassLevel         = GameHelper.GetBattleLv();
		var freeList			= GetSaveObject().battle_pass_freelist;
		
		for (var i = 1; i <= ConfigManager.GetConfig<PassportRewardConfig>().Count; i++)
		{
			var adlvel = dopassLevel >= i;
			if (adlvel && !freeList.Contains(i))
			{
				return true;
			}
		}
		
		if (GetSaveObject().is_get_battlepass)
		{
			var paylist = GetSaveObject().battle_pass_paylist;
			
			for (var j = 1; j <= ConfigManager.GetConfig<PassportRewardConfig>().Count; j++)
			{
				var adVideo = dopassLevel >= j;
				if (adVideo && !paylist.Contains(j))
				{
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Determines whether a time task reward can be claimed.
	/// </summary>
	/// <returns><c>true</c> if a reward can be claimed, <c>false</c> otherwise.</returns>
	public static bool timetaskred()
	{
		var adList = GetSaveObject().time_task_record;
		
		for (var i = 0; i < ConfigManager.GetConfig<DurationTaskConfig>().Count; i++)
		{
			// The config value is multiplied by 60 before comparison. Example: tol_num 10 gives a
			// threshold of 600, so a GetGameTime of 650 qualifies.
			var adValue = ConfigManager.GetConfig<DurationTaskConfig>()[i].tol_num*60;
			var adCheck = GameHelper.GetGameTime();
			var adToff	= adCheck >= adValue;
			// Claims are recorded by task id in time_task_record.
			var content = !adList.Contains(ConfigManager.GetConfig<DurationTaskConfig>()[i].id);
			
			if (adToff)
			{
				if ( content){
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Gets the item.
	/// </summary>
	/// <returns>SaveData2.</returns>
	public static SaveData2 EnsureSaveObjectAlt()
	{
		if (_saveObject == null)
		{
			_saveObject = GameData.SaveObject.Value;
		}
		return _saveObject;
	}
	/// <summary>
	/// Determines whether a level task reward can be claimed.
	/// </summary>
	/// <returns><c>true</c> if a reward can be claimed, <c>false</c> otherwise.</returns>
	public static bool passtaskred()
	{
		var adList = GetSaveObject().pass_task_record;
		
		for (var i = 0; i < ConfigManager.GetConfig<PassingTaskConfig>().Count; i++)
		{
			var adValue = ConfigManager.GetConfig<PassingTaskConfig>()[i].tol_num;
			var adCheck = GameHelper.GetLevel();
			
			// Strictly greater, unlike the >= used in the other checks. Example: with tol_num 10,
			// level 10 does not qualify, but level 11 does.
			if (adCheck>adValue)
			{
				// A qualifying task counts only if its id is absent from pass_task_record; the
				// first such task ends the scan.
				if (!adList.Contains(ConfigManager.GetConfig<PassingTaskConfig>()[i].id))
				{
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Determines whether a battle pass reward can be claimed.
	/// </summary>
	/// <returns><c>true</c> if a reward can be claimed, <c>false</c> otherwise.</returns>
	public static bool battlepassred()
	{
		var dopassLevel         = GameHelper.GetBattleLv();
		var freeList			= GetSaveObject().battle_pass_freelist;
		
		for (var i = 1; i <= ConfigManager.GetConfig<PassportRewardConfig>().Count; i++)
		{
			var adlvel = dopassLevel >= i;
			if (adlvel && !freeList.Contains(i))
			{
				return true;
			}
		}
		
		// The paid track needs is_get_battlepass; without it only free claims can make the result
		// true.
		if (GetSaveObject().is_get_battlepass)
		{
			var paylist = GetSaveObject().battle_pass_paylist;
			
			for (var j = 1; j <= ConfigManager.GetConfig<PassportRewardConfig>().Count; j++)
			{
				var adVideo = dopassLevel >= j;
				if (adVideo && !paylist.Contains(j))
				{
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Determines whether a battle pass reward can be claimed.
	/// </summary>
	/// <returns><c>true</c> if a reward can be claimed; otherwise, <c>false</c>.</returns>
	public static bool HasBattlePassRewardAlt()
	{
		// Same rule as battlepassred: any level up to the battle level missing from the free list,
		// or, once the pass is bought, from the paid list, makes this true.
		var dopassLevel         = GameHelper.GetBattleLv();
		var freeList			= GetSaveObject().battle_pass_freelist;
		
		for (var i = 1; i <= ConfigManager.GetConfig<PassportRewardConfig>().Count; i++)
		{
			var adlvel = dopassLevel >= i;
			if (adlvel && !freeList.Contains(i))
			{
				return true;
			}
		}
		
		if (GetSaveObject().is_get_battlepass)
		{
			var paylist = GetSaveObject().battle_pass_paylist;
			
			for (var j = 1; j <= ConfigManager.GetConfig<PassportRewardConfig>().Count; j++)
			{
				var adVideo = dopassLevel >= j;
				if (adVideo && !paylist.Contains(j))
				{
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Saves the data func.
	/// </summary>
	public static void SaveGameProgress()
	{
		// Issues the same save call as SaveDataFunc.
		GameData.SaveObject.Save();
	}
	/// <summary>
	/// Determines whether an ad task reward can be claimed.
	/// </summary>
	/// <returns><c>true</c> if a reward can be claimed, <c>false</c> otherwise.</returns>
	public static bool HasAdTaskRewardAlt()
	{
		var adList = GetSaveObject().ad_task_record;
		
		for (var i = 0; i < ConfigManager.GetConfig<AdTaskConfig>().Count; i++)
		{
			var adValue = ConfigManager.GetConfig<AdTaskConfig>()[i].tol_num;
			var adVideo = GameData.VideoWatchCount.Value;
			
			// Both conditions are joined into one test, so the result matches AdTaskred for the
			// same counts and records.
			if (adVideo >= adValue && !adList.Contains(ConfigManager.GetConfig<AdTaskConfig>()[i].id))
			{
				return true;
			}
		}
		return false;
	}
}
