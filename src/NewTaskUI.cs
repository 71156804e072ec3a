/*
 * Shows a popup task panel with three tabs: level-passing tasks (type 1), play-time tasks (type 2)
 * and ad-watching tasks (type 3). Each tab's refresh sorts that tab's configs by id, moves the ids
 * found in the save record to the end, and binds the shared list to that tab's renderer. A claim
 * button stores the pending reward in fields and opens the reward popup. When the GetTaskReward
 * event comes back, OnTaskRewardReceived records the id, saves, flies coins and re-renders the tab
 * after a one-second delay. OnShow clears the play-time record on a new day, then InitTabs chooses
 * the first tab from the red-dot flags.
 */
using System.Collections.Generic;
using DG.Tweening;
using DontConfuse;
using UnityEngine;

public class NewTaskUI : UIBase
{
	private NewTaskController controller;

	private EndUIPanel taskModel;

	private TaskView2 view;

	/// <summary>
	/// Screen point where the coin fly starts, taken from the clicked item's gold icon.
	/// </summary>
	private Vector2 rewardStartPosition;

	/// <summary>
	/// Amount asked for at click time; OnTaskRewardReceived compares it with the returned amount,
	/// then overwrites it.
	/// </summary>
	private int rewardAmount;

	/// <summary>
	/// Id of the task being claimed; it is added to the record list that matches currentTaskType.
	/// </summary>
	private int rewardTaskId;

	private List<PassingTaskConfig> passTasks = new List<PassingTaskConfig>();

	private List<DurationTaskConfig> timeTasks = new List<DurationTaskConfig>();

	private List<AdTaskConfig> adTasks = new List<AdTaskConfig>();

	/// <summary>
	/// Read from the save object in RefreshPassTasks, so that refresh must run before a pass-task
	/// claim adds to it.
	/// </summary>
	private List<int> passTaskRecord;

	private List<int> timeTaskRecord;

	private List<int> adTaskRecord;

	/// <summary>
	/// Set by the claim click as 1 = pass, 2 = time, 3 = ad, and read again when the delayed
	/// refresh fires.
	/// </summary>
	private int currentTaskType;

	public NewTaskUI(NewTaskController controller)
		: base(controller)
	{
		uiName = "NewTaskUI";
		this.controller = controller;
	}

	private void RefreshPassTasks()
	{
		passTaskRecord = SaveManager.GetSaveObject( ).pass_task_record;
		List<PassingTaskConfig> list = new List<PassingTaskConfig>();
		// Sorts ids in ascending order; claimed tasks are then moved to the end in their sorted
		// order. Example: ids 1,2,3 with 2 claimed become 1,3,2.
		passTasks.Sort((PassingTaskConfig left, PassingTaskConfig right) => left.id - right.id);
		for (int i = 0; i < passTasks.Count; i++)
		{
			if (passTaskRecord.Contains(passTasks[i].id))
			{
				passTasks[i].is_get = true;
				list.Add(passTasks[i]);
				passTasks.Remove(passTasks[i]);
				// Remove shifts the next task into index i, so i steps back and that task is
				// checked too.
				i--;
			}
		}
		passTasks.AddRange(list);
		// The renderer is swapped before numItems is set, so the items are drawn with this tab's
		// renderer.
		view.list.itemRenderer = RenderPassTaskItem;
		view.list.numItems = passTasks.Count;
		view.com_tab.red_1.visible = SaveManager.passtaskred( );
		// Lets other UI update its red dots after this tab's dot is set.
		EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshRedDot, null);
	}

	private void RefreshTimeTasks()
	{
		timeTaskRecord = SaveManager.GetSaveObject( ).time_task_record;
		List<DurationTaskConfig> list = new List<DurationTaskConfig>();
		timeTasks.Sort((DurationTaskConfig left, DurationTaskConfig right) => left.id - right.id);
		for (int i = 0; i < timeTasks.Count; i++)
		{
			if (timeTaskRecord.Contains(timeTasks[i].id))
			{
				timeTasks[i].is_get = true;
				list.Add(timeTasks[i]);
				timeTasks.Remove(timeTasks[i]);
				i--;
				continue;
			}
			// Clears the flag for ids missing from the record, so tasks turn unclaimed again after
			// OnShow empties the time record on a new day.
			timeTasks[i].is_get = false;
		}
		timeTasks.AddRange(list);
		view.list.itemRenderer = RenderTimeTaskItem;
		view.list.numItems = timeTasks.Count;
		view.com_tab.red_2.visible = SaveManager.timetaskred( );
		EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshRedDot, null);
	}

	private void RefreshAdTasks()
	{
		adTaskRecord = SaveManager.GetSaveObject( ).ad_task_record;
		List<AdTaskConfig> list = new List<AdTaskConfig>();
		adTasks.Sort((AdTaskConfig left, AdTaskConfig right) => left.id - right.id);
		for (int i = 0; i < adTasks.Count; i++)
		{
			if (adTaskRecord.Contains(adTasks[i].id))
			{
				adTasks[i].is_get = true;
				list.Add(adTasks[i]);
				adTasks.Remove(adTasks[i]);
				i--;
			}
			else
			{
				adTasks[i].is_get = false;
			}
		}
		adTasks.AddRange(list);
		view.list.itemRenderer = RenderAdTaskItem;
		view.list.numItems = adTasks.Count;
		view.com_tab.red_3.visible = SaveManager.AdTaskred( );
		EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshRedDot, null);
	}

	/// <summary>
	/// The list index a is read again when the button is clicked; it stays valid because each
	/// refresh reorders the list and rebinds every item.
	/// </summary>
	private void RenderAdTaskItem(int a, ListItemBase b)
	{
		TaskItem item = (TaskItem)b;
		item.content_text.text = Localization.GetContentParams("task_watch_ad", adTasks[a].tol_num);
		item.number_text.text = "x" + adTasks[a].reward_num;
		item.progress.max = adTasks[a].tol_num;
		// Example: tol_num 5 with 3 videos watched shows "3/5", a disabled-style state and a no-op
		// click.
		if (GameData.VideoWatchCount.Value < adTasks[a].tol_num)
		{
			item.progress_text.text = GameData.VideoWatchCount.Value + "/" + adTasks[a].tol_num;
			item.progress.value = GameData.VideoWatchCount.Value;
			item.btn_claim.state.selectedIndex = 1;
			item.btn_claim.title = Localization.GetContent("to_complete");
			ButtonUtil.SetClick(item.btn_claim, delegate
			{
			});
		}
		else
		{
			// The text caps at tol_num/tol_num, but the bar value is the raw watch count.
			item.progress_text.text = adTasks[a].tol_num + "/" + adTasks[a].tol_num;
			item.progress.value = GameData.VideoWatchCount.Value;
			if (adTasks[a].is_get)
			{
				item.btn_claim.title = Localization.GetContent("collected");
				ButtonUtil.SetClick(item.btn_claim, delegate
				{
				});
				item.btn_claim.state.selectedIndex = 1;
			}
			else
			{
				item.btn_claim.state.selectedIndex = 0;
				ButtonUtil.SetClick(item.btn_claim, delegate
				{
					// Replaces its own handler first so a second tap cannot open another reward
					// popup before the refresh.
					ButtonUtil.SetClick(item.btn_claim, delegate
					{
					});
					rewardStartPosition = GameHelper.GetUICenterPosition(item.gold_icon);
					rewardAmount = adTasks[a].reward_num;
					rewardTaskId = adTasks[a].id;
					currentTaskType = 3;
					RewardData rewardData = new RewardData();
					rewardData.rewards = adTasks[a].reward_num;
					rewardData.Boost = adTasks[a].Boost;
					rewardData.weight = adTasks[a].weight;
					// The reward popup is expected to raise GetTaskReward with the final amount,
					// which OnTaskRewardReceived handles.
					EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.GetTaskRewardUI_Open, rewardData);
				});
				item.btn_claim.title = Localization.GetContent("collect");
			}
		}
	}

	private void RenderPassTaskItem(int a, ListItemBase b)
	{
		TaskItem item = (TaskItem)b;
		item.content_text.text = Localization.GetContentParams("task_passing_ad", passTasks[a].tol_num);
		item.number_text.text = "x" + passTasks[a].reward_num;
		item.progress.max = passTasks[a].tol_num;
		// Passed levels are counted as GetLevel() - 1. Example: level 11 with tol_num 10 gives 10,
		// which is not below 10, so the task is complete.
		if (GameHelper.GetLevel( ) - 1 < passTasks[a].tol_num)
		{
			item.progress_text.text = (GameHelper.GetLevel( ) - 1) + "/" + passTasks[a].tol_num;
			item.progress.value = GameHelper.GetLevel( ) - 1;
			item.btn_claim.state.selectedIndex = 1;
			item.btn_claim.title = Localization.GetContent("to_complete");
			ButtonUtil.SetClick(item.btn_claim, delegate
			{
			});
		}
		else
		{
			item.progress_text.text = passTasks[a].tol_num + "/" + passTasks[a].tol_num;
			item.progress.value = GameHelper.GetLevel( ) - 1;
			if (passTasks[a].is_get)
			{
				item.btn_claim.title = Localization.GetContent("collected");
				ButtonUtil.SetClick(item.btn_claim, delegate
				{
				});
				item.btn_claim.state.selectedIndex = 1;
			}
			else
			{
				item.btn_claim.state.selectedIndex = 0;
				ButtonUtil.SetClick(item.btn_claim, delegate
				{
					ButtonUtil.SetClick(item.btn_claim, delegate
					{
					});
					rewardStartPosition = GameHelper.GetUICenterPosition(item.gold_icon);
					rewardAmount = passTasks[a].reward_num;
					rewardTaskId = passTasks[a].id;
					currentTaskType = 1;
					RewardData rewardData = new RewardData();
					rewardData.rewards = passTasks[a].reward_num;
					rewardData.Boost = passTasks[a].Boost;
					rewardData.weight = passTasks[a].weight;
					EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.GetTaskRewardUI_Open, rewardData);
				});
				item.btn_claim.title = Localization.GetContent("collect");
			}
		}
	}

	private void PlayRewardFly(int a)
	{
		int awardNum = a;
		RewardCollection rewardCollection = new RewardCollection();
		Vector2 goldIconPosition = GameHelper.GetUICenterPosition(view.gold.GetChild("icon"));
		// Every task type uses the same item id and RewardSource.AdTask; the coins fly from the
		// claimed item to the gold counter's icon.
		RewardEntry rewardEntry = new RewardEntry(101, (decimal)awardNum, RewardSource.AdTask);
		rewardEntry.startPosition = rewardStartPosition;
		rewardEntry.endPosition = new Vector2(goldIconPosition.x, goldIconPosition.y);
		rewardCollection.AddReward(rewardEntry);
		rewardCollection.displayType = RewardDisplayType.ValueChange | RewardDisplayType.RewardFly;
		rewardCollection.AddCompleted(delegate (bool success)
		{
			if (success)
			{
				// Runs only when the fly reports success; it passes the awarded amount with speed
				// 0.5 instead of reading GameData.Coin.
				RefreshGold(awardNum);
			}
		});
		EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, rewardCollection);
	}

	/// <summary>
	/// a is the boxed int reward amount; when it is null nothing is recorded or saved.
	/// </summary>
	private void OnTaskRewardReceived(object a = null)
	{
		Debug.Log(string.Format("getRewardSuccess==============={0}", a));
		if (a == null)
		{
			return;
		}
		// True when the returned amount is at least the requested one. Example: requested 50 and
		// received 100 gives true.
		bool isMult = rewardAmount <= (int)a;
		rewardAmount = (int)a;
		PlayRewardFly(rewardAmount);
		// Adds to the record list of the current type and saves. No duplicate check is made,
		// because the claim button is already disabled.
		if (currentTaskType == 1)
		{
			passTaskRecord.Add(rewardTaskId);
			SaveManager.SaveDataFunc();
		}
		else if (currentTaskType == 2)
		{
			timeTaskRecord.Add(rewardTaskId);
			SaveManager.SaveDataFunc();
		}
		else if (currentTaskType == 3)
		{
			adTaskRecord.Add(rewardTaskId);
			SaveManager.SaveDataFunc();
		}
		// Waits one second, ignoring time scale. currentTaskType is read when the call fires, not
		// when it is scheduled.
		DOVirtual.DelayedCall(1f, delegate
		{
			// The non-short-circuit | also refreshes the ad tab when isMult is true. For a pass
			// claim both refreshes then run, and the pass refresh runs last, so its renderer stays
			// bound to the list.
			if (currentTaskType == 3 | isMult)
			{
				RefreshAdTasks();
			}

			if (currentTaskType == 1)
			{
				RefreshPassTasks();
			}
			else if (currentTaskType == 2)
			{
				RefreshTimeTasks();
			}
		}, true);
	}

	private void RenderTimeTaskItem(int a, ListItemBase b)
	{
		TaskItem item = (TaskItem)b;
		item.content_text.text = Localization.GetContentParams("task_matching_ad", timeTasks[a].tol_num);
		item.number_text.text = "x" + timeTasks[a].reward_num;
		item.progress.max = timeTasks[a].tol_num;
		// Integer division decides completion, while the text shows two decimals. Example: raw
		// time 150 with tol_num 3 gives 150/60L = 2 < 3, so "2.5/3" is shown.
		if (GameHelper.GetGameTime( ) / 60L < timeTasks[a].tol_num)
		{
			item.progress_text.text = System.Math.Round((double)(GameHelper.GetGameTime( ) / 60f), 2) + "/" + timeTasks[a].tol_num;
			item.progress.value = System.Math.Round((double)(GameHelper.GetGameTime( ) / 60f), 2);
			item.btn_claim.state.selectedIndex = 1;
			ButtonUtil.SetClick(item.btn_claim, delegate
			{
			});
			item.btn_claim.title = Localization.GetContent("to_complete");
		}
		else
		{
			item.progress_text.text = timeTasks[a].tol_num + "/" + timeTasks[a].tol_num;
			// Unlike the other tabs, the bar is capped at tol_num once the task is complete.
			item.progress.value = timeTasks[a].tol_num;
			if (timeTasks[a].is_get)
			{
				item.btn_claim.title = Localization.GetContent("collected");
				ButtonUtil.SetClick(item.btn_claim, delegate
				{
				});
				item.btn_claim.state.selectedIndex = 1;
			}
			else
			{
				item.btn_claim.state.selectedIndex = 0;
				ButtonUtil.SetClick(item.btn_claim, delegate
				{
					ButtonUtil.SetClick(item.btn_claim, delegate
					{
					});
					rewardStartPosition = GameHelper.GetUICenterPosition(item.gold_icon);
					rewardAmount = timeTasks[a].reward_num;
					rewardTaskId = timeTasks[a].id;
					currentTaskType = 2;
					RewardData rewardData = new RewardData();
					rewardData.rewards = timeTasks[a].reward_num;
					rewardData.Boost = timeTasks[a].Boost;
					rewardData.weight = timeTasks[a].weight;
					EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.GetTaskRewardUI_Open, rewardData);
				});
				item.btn_claim.title = Localization.GetContent("collect");
			}
		}
	}

	/// <summary>
	/// Tab index 0/1/2 maps to task type 1/2/3. Only these click handlers make the list visible,
	/// which SelectTab does not do.
	/// </summary>
	private void OnPassTabClick()
	{
		view.com_tab.select.selectedIndex = 0;
		RefreshPassTasks();
		UpdateTabButtons(1);
		view.list.visible = true;
	}

	/// <summary>
	/// Bound to btn_elimina in InitTabs.
	/// </summary>
	private void OnTimeTabClick()
	{
		view.com_tab.select.selectedIndex = 1;
		RefreshTimeTasks();
		UpdateTabButtons(2);
		view.list.visible = true;
	}

	/// <summary>
	/// Bound to btn_time in InitTabs.
	/// </summary>
	private void OnAdTabClick()
	{
		view.com_tab.select.selectedIndex = 2;
		RefreshAdTasks();
		UpdateTabButtons(3);
		view.list.visible = true;
	}

	/// <summary>
	/// A negative argument means "use the current coin total" and animates at speed 1. An explicit
	/// value animates at 0.5.
	/// </summary>
	private void RefreshGold(decimal coin = -1m)
	{
		float speed = 0.5f;

		if (coin < decimal.Zero)
		{
			speed = 1f;
			coin = (decimal)GameData.Coin.Value;
		}

		GameUtils.ShowNumAnim(((GoldComponent)view.gold).text_gold, coin, 101, speed);
	}

	/// <summary>
	/// Any value other than 1 or 2 selects the ad tab.
	/// </summary>
	private void SelectTab(int a)
	{
		if (a == 1)
		{
			view.com_tab.select.selectedIndex = 0;
			RefreshPassTasks();
		}
		else if (a == 2)
		{
			view.com_tab.select.selectedIndex = 1;
			RefreshTimeTasks();
		}
		else
		{
			view.com_tab.select.selectedIndex = 2;
			RefreshAdTasks();
		}

		UpdateTabButtons(a);
	}

	private void InitTabs()
	{
		bool is_red_ = SaveManager.passtaskred( );
		bool is_red_2 = SaveManager.timetaskred( );
		bool is_red_3 = SaveManager.AdTaskred( );
		// The configs must be loaded before SelectTab, because each refresh sorts and renders
		// these lists.
		passTasks = ConfigManager.GetConfig<PassingTaskConfig>( );
		timeTasks = ConfigManager.GetConfig<DurationTaskConfig>( );
		adTasks = ConfigManager.GetConfig<AdTaskConfig>( );
		int a2 = 0;

		// Start-tab priority is: time red dot gives 2, else ad red dot gives 3, else pass red dot
		// gives 1, else 2. Example: all flags false gives 2.
		if (!is_red_2)
		{
			if (is_red_3)
				a2 = 3;
			else
				a2 = is_red_ ? 1 : 2;
		}
		else
		{
			a2 = 2;
		}

		SelectTab(a2);
		Debug.Log($"[is_red_3]  is_red_3======={is_red_3}");
		// Uses the flags read before SelectTab, overwriting the dot that SelectTab's refresh just
		// set.
		view.com_tab.red_1.visible = is_red_;
		view.com_tab.red_2.visible = is_red_2;
		view.com_tab.red_3.visible = is_red_3;
		ButtonUtil.SetClick(view.com_tab.btn_pass, OnPassTabClick);
		ButtonUtil.SetClick(view.com_tab.btn_elimina, OnTimeTabClick);
		ButtonUtil.SetClick(view.com_tab.btn_time, OnAdTabClick);
		ButtonUtil.SetClick(view.btn_close, delegate
		{
			EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.NewTaskUI_Close, null);
		});
	}

	/// <summary>
	/// Opens as a masked popup with no open or close animation.
	/// </summary>
	protected override void ConfigureUI(UIConfig config)
	{
		config.packageName = "ZM_Tasks_13";
		config.assetName = "com_taskView";
		config.layerType = UILayer.Popup;
		config.isNeedOpenAnim = false;
		config.isNeedCloseAnim = false;
		config.isNeedUIMask = true;
	}

	protected override void OnInitialize()
	{
		// The as cast leaves taskModel null if the model is not an EndUIPanel.
		taskModel = ModelCenter<ModelKey>.Instance.GetModel("NewTaskModel") as EndUIPanel;
	}

	protected override void BindView()
	{
		view = baseUI as TaskView2;
	}

	protected override void OnHide()
	{
		// Undoes OnShow's SetDarkThough(false) and shows the game UI again.
		GameHelper.showGameUI = true;
		WebviewManager.Instance.SetDarkThough(true);
	}

	protected override void OnShow(object a)
	{
		// Moves the gold counter down by the gap between the screen top and the safe area top. The
		// shift is added again on every show.
		if (Screen.height - Screen.safeArea.yMax != 0f)
		{
			view.gold.y +=  Screen.height - Screen.safeArea.yMax;
		}
		GameUtils.CheckAdTimes();
		WebviewManager.Instance.SetDarkThough(false);
		// Compares the saved day with today's day of the month. On a change it zeroes play time
		// and empties the time record before InitTabs reads them.
		if (GameHelper.GetGameday() != System.DateTime.Now.Day)
		{
			GameData.GameTime.Value = 0;
			SaveManager.GetSaveObject().time_task_record = new List<int>();
			GameHelper.SetGameday();
		}
		// The list is made virtual before any tab sets numItems.
		view.list.SetVirtual();
		RefreshGold();
		InitTabs();
	}

	protected override void RegisterListeners()
	{
		// Listens while the UI is registered; the reward popup's result arrives through this
		// event.
		EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.GetTaskReward, OnTaskRewardReceived);
	}

	protected override void UnregisterListeners()
	{
		EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.GetTaskReward, OnTaskRewardReceived);
	}

	/// <summary>
	/// Hides the button of the active tab and shows the other two.
	/// </summary>
	private void UpdateTabButtons(int a)
	{
		view.com_tab.btn_pass.visible = a != 1;
		view.com_tab.btn_elimina.visible = a != 2;
		view.com_tab.btn_time.visible = a != 3;
	}
}
