/*
 * Drives a popup for a saving pot: it shows the saved balance and progress across three tiers, and
 * walks the selected pot entry through a status-driven flow (account entry, confirm, ad task,
 * queue, coupon list, code view). OnShow selects the last history entry, binds buttons and
 * subscribes three per-second ticks that OnHide removes again. InitUI is the central refresh, and
 * nearly every button callback changes now_data, save-object fields or a PlayerPrefs cooldown and
 * then calls it again. Progress is persisted through SaveManager.SaveDataFunc, and coupon data
 * also through GameData.MakeupTaskHistory.Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GartaZa;
using UnityEngine;
using DG.Tweening;
using Spine.Unity;

public class SavingPotPanel : UIBase
{
  SavingPotController Manager;
  SavingPotView ui_view;
  /// <summary>
  /// The entry being shown. OnShow sets it to the last history entry, and it is replaced when a
  /// tier button finds another entry or after a tier-3 consumption.
  /// </summary>
  SavingPotEntry now_data;
  SkeletonAnimation saving_pot_complete_anim;
  /// <summary>
  /// Filled by SetFx through ref in OnShow and invoked in OnHide.
  /// </summary>
  System.Action saving_pot_CB;
  /// <summary>
  /// Zero-based tier position, derived as tableId - 1; for example, tableId 2 selects tier button
  /// 1.
  /// </summary>
  public int now_selectindex = 0;
  /// <summary>
  /// Cooldown in seconds for the watch button; the default 120 is overwritten from config in
  /// OnShow.
  /// </summary>
  public int ad_cool_down = 120;
  /// <summary>
  /// Counts TicationTime calls; CheckChangeText plays the broadcast transition when the count is a
  /// multiple of three.
  /// </summary>
  int debugCount = 1;
  List<string> name_list = ExchangeDisplayLists2.config_name_list;
  List<string> money_list = ExchangeDisplayLists2.config_money_list;
  /// <summary>
  /// Rolling window of name/money pairs where index i feeds texts[i]. InitUIOfProgresser adds four,
  /// and each InitBubbleText removes the oldest and appends one, keeping four.
  /// </summary>
  List<string[]> names_moneys = new List<string[]>();
  List<TextLabel> texts = new List<TextLabel>();


  public SavingPotPanel(SavingPotController manager) : base(manager)
  {
    uiName = "SaveingPotUI";
    Manager = manager;
  }
  protected override void BindView()
  {
    ui_view = baseUI as SavingPotView;
  }
  protected override void ConfigureUI(UIConfig config)
  {
    config.packageName = "tixian";
    config.assetName = "com_saveingpot";
    config.layerType = UILayer.Popup;
    config.isNeedOpenAnim = false;
    config.isNeedCloseAnim = false;
    config.isNeedUIMask = true;
  }
  protected override void RegisterListeners()
  {
  }
  protected override void UnregisterListeners()
  {
  }
  protected override void OnShow(object data)
  {
    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, false);
    // Adds the top inset (screen height minus safe-area top) to the group's y; for example, height
    // 2340 with yMax 2250 adds 90.
    if (Screen.height - Screen.safeArea.yMax != 0)
    {
      ui_view.group_.y += Screen.height - Screen.safeArea.yMax;
    }
    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.BuygoldUI_Close, null);
    // Called for its effect before the history is read; its boolean result is only used in
    // TicationTime.
    SavingPotManager.TestingClearTime();
    // Requires a non-empty history; with zero entries the index is -1 and the list access throws.
    now_data = SaveManager.GetSaveObject().saveingpot_history[SaveManager.GetSaveObject().saveingpot_history.Count - 1];
    now_data.H5Time = 100000000f;
    saving_pot_complete_anim = SingletonUnity<FXManager>.Instance.SetFx<SkeletonAnimation>(ui_view.ani_potparent, FxId.fx_saving, ref saving_pot_CB);
    // Loops the idle animation; OnSpineAnimation_SavingPotComplete restores it after the one-shot
    // getcash animation.
    saving_pot_complete_anim.state.SetAnimation(0, "edie", true);
    ButtonUtil.SetClick(ui_view.btn_close, Btn_close, false, true);
    InitUI();
    if (GameHelper.IsGiftSwitch() && ConfigManager.GetCommonConf().PiggyBankSwitch == 1)
    {
      ui_view.btn_watch.GetChild("img_saveingpot").visible = true;
    }
    ButtonUtil.SetClick(ui_view.btn_watch, Btn_WatchView, false, true);
    AdRewardManager.Instance.SetWatchAd("SavingPotMakeupAd", ui_view.btn_task_watch as WatchAdButton, () => { });
    AdRewardManager.Instance.Start();
    ui_view.text_rate1.text = GameHelper.GetExchangeRateVo().Payicon + " 1";
    ui_view.text_rate.text = GameHelper.GetExchangeRateVo().Payicon + " 1";
    // The configured cooldown replaces the field default before TicationTime first reads it.
    ad_cool_down = ConfigManager.GetCommonConf().WwalaccelerationCD;
    // Every OneSecondTick subscription made here is matched by an unsubscription in OnHide;
    // adding one without the other leaves callbacks on a closed view.
    SingletonUnity<HallManager>.Instance.OneSecondTick += TicationTime;
    SingletonUnity<HallManager>.Instance.OneSecondTick += ResetSaveingPotUI;
    // Immediate calls fill texts without waiting a second. debugCount goes from 1 to 2 here, so no
    // broadcast transition runs before InitUIOfProgresser has filled names_moneys and texts.
    TicationTime();
    InitUIOfProgresser();
    SingletonUnity<HallManager>.Instance.OneSecondTick += TicationBtn_echValue;
    TicationBtn_echValue();

  }
  protected override void OnHide()
  {
    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, true);
    // Pairs with AdRewardManager.Instance.Start in OnShow.
    AdRewardManager.Instance.Destroy();
    SingletonUnity<HallManager>.Instance.OneSecondTick -= TicationTime;
    SingletonUnity<HallManager>.Instance.OneSecondTick -= ResetSaveingPotUI;
    SingletonUnity<HallManager>.Instance.OneSecondTick -= TicationBtn_echValue;
    // Releases the effect obtained through SetFx in OnShow.
    saving_pot_CB?.Invoke();
    DontConfuse.WebviewManager.Instance.SetDarkThough(true);
    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshSaveingPot, null);
  }

  /// <summary>
  /// While the saved ad cooldown is running, the exchange button stays untouchable and shows the
  /// remaining time. For example, cooldown end 1000 and now 940 shows 60 seconds in hour format.
  /// </summary>
  void TicationBtn_echValue()
  {
    int watch_ad_cd = SaveManager.GetSaveObject()._watch_ad_cd;
    WatchAdButton btn = ui_view.btn_ch as WatchAdButton;
    btn.img_saveingpot.visible = false;
    if (GameHelper.GetNowTime(false) < watch_ad_cd)
    {
      btn.touchable = false;
      btn.can_buy.selectedIndex = 1;
      btn.btn_text.text = GameUtils.TimeFormat(watch_ad_cd - Convert.ToInt32(GameHelper.GetNowTime(false)), TimeUnit.Hour, "");
      return;
    }
    // Removing itself stops the tick after the first call past the cooldown; the later removal in
    // OnHide is then a no-op for a missing delegate.
    SingletonUnity<HallManager>.Instance.OneSecondTick -= TicationBtn_echValue;
    btn.touchable = true;
    btn.can_buy.selectedIndex = 0;
    if (GameHelper.IsGiftSwitch() && ConfigManager.GetCommonConf().PiggyBankSwitch == 1)
    {
      btn.img_saveingpot.visible = true;
    }
    // Re-renders so the button bindings match the current balance.
    InitUI();
  }

  void Btn_chBuy()
  {
    GameHelper.ShowVideoAd("SaveingPotAd", OnAdOpen);
  }

  /// <summary>
  /// Only a completed ad (isClick true) starts the cooldown, which ends at now plus exchangeCD; for
  /// example, now 5000 and exchangeCD 300 store 5300.
  /// </summary>
  void OnAdOpen(bool isClick)
  {
    if (isClick)
    {
      int senondsInt = Convert.ToInt32(GameHelper.GetNowTime(false));
      SaveManager.GetSaveObject()._watch_ad_cd = senondsInt + GameHelper.GetCommonModel().exchangeCD;
      WatchAdButton btn = ui_view.btn_ch as WatchAdButton;
      btn.touchable = false;
      btn.can_buy.selectedIndex = 1;
      btn.btn_text.text = GameUtils.TimeFormat(SaveManager.GetSaveObject()._watch_ad_cd - Convert.ToInt32(GameHelper.GetNowTime(false)), TimeUnit.Hour, "");
      // Subscribed before InitUI, so a pot that the ad has filled takes the tick off again.
      SingletonUnity<HallManager>.Instance.OneSecondTick += TicationBtn_echValue;
      InitUI();
    }
  }

  /// <summary>
  /// Two modes: while needShowAni is set it shows the accumulation view (type 0), and otherwise it
  /// routes by now_data.status to one of the flow pages.
  /// </summary>
  void InitUI()
  {
    Makeup2Config vo = MakeupLookup2.GetData(now_data.tableId);

    ui_view.text_ad.text = string.Format(GameHelper.getDesByKey("saving_pot_5"), SavingPotManager.getChNumber(vo.ADIncrease));
    string res = string.Format(GameHelper.getDesByKey("saving_pot_2"), vo.PayIncrease);
    ui_view.text_pay.text = res;

    // Tier buttons are refreshed on every render, so a tier switch also updates outlines and click
    // handlers.
    InitUIOfProgrss();

    // The pot animation is hidden here and shown again only in the accumulation branch.
    GameUtils.SetActive(saving_pot_complete_anim, false);
    string txt = string.Format("{0:N}", SavingPotManager.getChNumber(SaveManager.GetSaveObject().saveingpot_ch));
    ui_view.text_lose.SetVar("num", txt).FlushVars();

    if (now_data.needShowAni)
    {
      ui_view.type.selectedIndex = 0;
      ui_view.text_chprogress.text = SavingPotManager.getChNumber(SaveManager.GetSaveObject().saveingpot_ch) + "/" + SavingPotManager.getChNumber(now_data.amount);
      // Balance expressed as a percentage of the entry's amount.
      ui_view.progress_ch.value = SaveManager.GetSaveObject().saveingpot_ch / now_data.amount * 100f;
      GameUtils.SetActive(saving_pot_complete_anim, true);
      // A balance below the entry amount offers the ad path; reaching the amount switches the
      // button to claiming, which ends accumulation.
      if (SaveManager.GetSaveObject().saveingpot_ch < now_data.amount)
      {
        (ui_view.btn_ch as WatchAdButton).watch.text = Localization.GetContentParams("go");
        (ui_view.btn_ch as WatchAdButton).buy_state.selectedIndex = 0;
        ButtonUtil.SetClick(ui_view.btn_ch, () => { }, false, true);
        ButtonUtil.SetClick(ui_view.btn_ch, Btn_chBuy, false, true);
      }
      else
      {

        var tmp = ui_view.btn_ch as WatchAdButton;
        tmp.touchable = true;
        tmp.buy_state.selectedIndex = 1;
        tmp.can_buy.selectedIndex = 0;
        tmp.title = Localization.GetContentParams("get_card");

        ButtonUtil.SetClick(tmp, () => { }, false, true);
        ButtonUtil.SetClick(tmp, Btn_CompletedDecode, false, true);
        // Once the pot is full, the ad cooldown countdown no longer drives the button.
        SingletonUnity<HallManager>.Instance.OneSecondTick -= TicationBtn_echValue;
      }
      // Animates only growth since the last render. For example, last 10 and now 14 tweens the
      // label from 10 to 14 over one second through DoIntText and plays getcash once.
      if (SaveManager.GetSaveObject().saveingpot_ch > SaveManager.GetSaveObject().last_saveingpot_ch)
      {
        DOVirtual.Float(SaveManager.GetSaveObject().last_saveingpot_ch, SaveManager.GetSaveObject().saveingpot_ch, 1f, DoIntText);
        saving_pot_complete_anim.state.SetAnimation(0, "getcash", false);
        saving_pot_complete_anim.state.Complete += OnSpineAnimation_SavingPotComplete;
      }
      else
      {
        ui_view.text_nowch.text = GameHelper.Get102Str((decimal)SaveManager.GetSaveObject().saveingpot_ch);
      }
      // Stores the shown balance so the next render animates only new gains.
      SaveManager.GetSaveObject().last_saveingpot_ch = SaveManager.GetSaveObject().saveingpot_ch;
      SaveManager.SaveDataFunc();
    }
    else
    {
      // Each status maps to one page: None goes to account entry or confirm, Task to the ad task,
      // Inline to the queue, ticket to coupons and code to the code view.
      if (now_data.status == PotStatus.None)
      {
        // A new (None) entry with no saved account first collects payout details, otherwise it goes
        // straight to the confirm page.
        if (GameData.ExchangeAccount.Value == null)
        {
          Debug.Log("enter");
          EnterInfo();
        }
        else
        {
          TaskEncarn();
        }
      }
      else if (now_data.status == PotStatus.Task)
      {
        TaskPage();
      }
      else if (now_data.status == PotStatus.Inline)
      {
        InitUIOfInline();
        Debug.Log("inline");
      }
      else if (now_data.status == PotStatus.ticket)
      {
        InitUIOfTicket();
      }
      else if (now_data.status == PotStatus.code)
      {
        InitUIOfCode();
      }
    }

  }

  /// <summary>
  /// Returns the pot to its looping idle animation after the getcash track completes.
  /// </summary>
  void OnSpineAnimation_SavingPotComplete(SpineTrackEntry trackEntry)
  {
    saving_pot_complete_anim.state.SetAnimation(0, "edie", true);
  }
  void DoIntText(float text)
  {
    ui_view.text_nowch.text = GameHelper.Get102Str((decimal)text);
  }
  /// <summary>
  /// Clearing needShowAni makes the following InitUI take the status branch instead of the
  /// accumulation view.
  /// </summary>
  void Btn_CompletedDecode()
  {
    now_data.needShowAni = false;
    SaveManager.SaveDataFunc();
    InitUI();
  }
  /// <summary>
  /// Updates three tier buttons. configs is indexed by tier position, so it needs at least three
  /// entries. btn_state 2 is locked (no history entry), 0 means a later entry exists or the third
  /// entry is Inline, and 1 is the current tier. For example, with two entries tier 0 gets 0, tier
  /// 1 gets 1 and tier 2 gets 2.
  /// </summary>
  void InitUIOfProgrss()
  {
    List<TopButton> level_buttons = new List<TopButton>();
    level_buttons.Add(ui_view.btn_level0);
    level_buttons.Add(ui_view.btn_level1);
    level_buttons.Add(ui_view.btn_level2);
    List<Makeup2Config> configs = ConfigManager.GetConfig<Makeup2Config>();
    now_selectindex = now_data.tableId - 1;
    List<SavingPotEntry> saveingpot_history = SaveManager.GetSaveObject().saveingpot_history;
    for (int i = 0; i < level_buttons.Count; i++)
    {
      // Label shows the tier's item_need multiplied by the exchange rate multiplier.
      level_buttons[i].text_ch.text = (configs[i].item_need * GameHelper.GetExchangeRateVo().Multi).ToString();
      level_buttons[i].index.selectedIndex = i;
      if (i >= saveingpot_history.Count)
      {
        level_buttons[i].btn_state.selectedIndex = 2;
        level_buttons[i].text_ch.grayed = true;
      }
      else if (saveingpot_history.Count > i + 1 || saveingpot_history.Count == 3 && saveingpot_history[2].status == PotStatus.Inline)
      {
        level_buttons[i].btn_state.selectedIndex = 0;
      }
      else
      {
        level_buttons[i].btn_state.selectedIndex = 1;
      }
      if (i == now_selectindex)
      {
        level_buttons[i].img_outline.visible = true;
      }
      else if (i >= saveingpot_history.Count)
      {
        level_buttons[i].img_outline.visible = false;
        ButtonUtil.SetClick(level_buttons[i], () => GameHelper.ShowTips("un_lock", true), false, true);
      }
      else
      {
        // A per-iteration copy, so each click closure keeps its own tier.
        int index = i;
        level_buttons[i].img_outline.visible = false;
        ButtonUtil.SetClick(level_buttons[i], () =>
        {
          // Searches from the newest entry, so the latest entry with tableId index + 1 wins. If
          // none matches, now_data stays unchanged and InitUI still runs.
          for (int j = saveingpot_history.Count - 1; j >= 0; j--)
          {
            Debug.Log(saveingpot_history[j].tableId);
            Debug.Log(index + 1);
            Debug.Log(saveingpot_history[j].tableId == index + 1);
            if (saveingpot_history[j].tableId == index + 1)
            {
              now_data = saveingpot_history[j];
              now_selectindex = index;
              break;
            }
          }
          InitUI();
        }, false, true);
      }
    }
  }

  /// <summary>
  /// Runs every second: broadcast check, remaining time to clear_time in the accumulation view, a
  /// refresh when TestingClearTime returns true, and the watch-button cooldown.
  /// </summary>
  void TicationTime()
  {
    debugCount++;
    CheckChangeText();
    if (now_data.needShowAni)
    {
      ui_view.text_remaintime.text = GameUtils.TimeFormat((int)now_data.clear_time - Convert.ToInt32(GameHelper.GetNowTime(false)), TimeUnit.Day, "");
    }

    if (SavingPotManager.TestingClearTime())
    {
        InitUI();
    }

    int ad_cooldTimer = PlayerPrefs.GetInt("speed_ad_cool_times_pot", 0);
    // The cooldown start comes from PlayerPrefs. For example, start 1000, cooldown 120 and now
    // 1050 keep the button locked with 70 seconds shown.
    if (GameHelper.GetNowTime(false) < ad_cooldTimer + ad_cool_down)
    {
      ui_view.btn_watch.touchable = false;
      ui_view.btn_watch.show_cd.selectedIndex = 1;
      ui_view.btn_watch.text_cd.text = GameUtils.TimeFormat(ad_cooldTimer + ad_cool_down - Convert.ToInt32(GameHelper.GetNowTime(false)), TimeUnit.Hour, "");
    }
    else
    {
      ui_view.btn_watch.touchable = true;
      ui_view.btn_watch.show_cd.selectedIndex = 0;
    }

  }
  /// <summary>
  /// Re-renders the task page each second only while the type controller is at 4 (TaskPage's page),
  /// so a changed videoCount shows up.
  /// </summary>
  void ResetSaveingPotUI()
  {
    if (ui_view.type.selectedIndex == 4)
    {
      TaskPage();
    }
  }
  void Btn_WatchView()
  {
    // Uses <= where TicationTime uses <, so at exactly start plus cooldown the button is touchable
    // but a click still returns here.
    if (GameHelper.GetNowTime(false) <= PlayerPrefs.GetInt("speed_ad_cool_times_pot", 0) + ad_cool_down)
    {
      Debug.Log("not click");
      return;
    }
    GameHelper.ShowVideoAd("reward_OpeningDollarBills", callBack);
  }
  void callBack(bool isClick)
  {
    if (isClick)
    {
      ui_view.btn_watch.touchable = false;
      int senondsInt = Convert.ToInt32(GameHelper.GetNowTime(false));
      // Stores the cooldown start read by TicationTime and Btn_WatchView; the following InitUI
      // re-renders the page.
      PlayerPrefs.SetInt("speed_ad_cool_times_pot", senondsInt);
      InitUI();
    }
  }
  void Btn_close()
  {
    CtrlCloseUI();
  }
  /// <summary>
  /// Confirm page (type 3). The button's action depends on whether the saved balance reaches the
  /// tier's item_need.
  /// </summary>
  void TaskEncarn()
  {
    ui_view.type.selectedIndex = 3;
    Makeup2Config vo = MakeupLookup2.GetData(now_data.tableId);
    // Without a config the page index is set but no texts or confirm handler are bound.
    if (vo == null)
    {
      return;
    }

    ui_view.text_ch.text = GameHelper.Get102Str((decimal)now_data.amount);
    if (!GameHelper.isRDExchangeMode())
    {
      ui_view.card_.visible = false;
    }
    ui_view.text_account.text = GameData.ExchangeAccount.Value;
    if (SaveManager.GetSaveObject().saveingpot_ch >= vo.item_need)
    {
      ui_view.cont_confirm.selectedIndex = 0;
      ButtonUtil.SetClick(ui_view.btn_confirm, Btn_confrim, false, true);
    }
    else
    {
      ui_view.cont_confirm.selectedIndex = 1;
      ButtonUtil.SetClick(ui_view.btn_confirm, Btn_confrim2, false, true);
    }

    // Moves the entry to Task and saves before showing the task page, so reopening resumes there.
    void Btn_confrim()
    {
      SingletonUnity<AudioManager>.Instance.PlayDynamicEffect("makupdone", 0, false, true);
      now_data.SetStatus(PotStatus.Task);
      SaveManager.SaveDataFunc();
      TaskPage();
    }

    // Balance too low: confirm only plays the sound and closes.
    void Btn_confrim2()
    {
      SingletonUnity<AudioManager>.Instance.PlayDynamicEffect("makupdone", 0, false, true);
      CtrlCloseUI();
    }

  }

  /// <summary>
  /// Shows the stored name and account (type 2), with change and confirm actions.
  /// </summary>
  void EnterQuestView()
  {
    ui_view.type.selectedIndex = 2;
    if (now_data == null)
    {
      return;
    }
    // Runs after the now_data check, so a null entry leaves these fields unfilled.
    ui_view.com_pay.text_name.text = GameData.ExchangeName.Value;
    ui_view.com_pay.text_email.text = GameData.ExchangeAccount.Value;

    ButtonUtil.SetClick(ui_view.com_pay.btn_change, EnterCheckView, false, true);
    ImageLoader2.SetAvatarToLoader(GameData.PlayerAvatarId.Value, ui_view.com_pay.head.GetChild("load_avatar") as ImageLoader, true);

    // Confirm sends the details through Ticket.
    ButtonUtil.SetClick(ui_view.btn_confirm, Ticket, false, true);
  }
  /// <summary>
  /// Clearing both values also makes a later InitUI for a None entry route back to EnterInfo.
  /// </summary>
  void EnterCheckView()
  {
    GameData.ExchangeName.Value = null;
    GameData.ExchangeAccount.Value = null;
    EnterInfo();
  }
  /// <summary>
  /// Entry form (type 1). RefreshConfim removes all spaces and validates in order: empty account,
  /// account format, first name and last name. The first failure shows its tip with parameter 1 to
  /// 4 and stops.
  /// </summary>
  void EnterInfo()
  {
    InputField enter_input = ui_view.com_info.enter_email;
    ui_view.type.selectedIndex = 1;
    ButtonUtil.SetClick(ui_view.btn_confirm, RefreshConfim, false, true);

    void RefreshConfim()
    {
      var account = enter_input.text.Replace(" ", "");
      if (string.IsNullOrEmpty(account))
      {
        GameHelper.ShowTips(Localization.GetContentParams("empty_account1", 1), false);
        return;
      }

      if (!GameHelper.CheckAccountValidly(account))
      {
        GameHelper.ShowTips(Localization.GetContentParams("empty_account1", 2), false);
        return;
      }
      var short_name = ui_view.com_fname.enter_fname.text.Replace(" ", "");
      if (!GameHelper.CheckNameValidly(short_name))
      {
        GameHelper.ShowTips(Localization.GetContentParams("empty_account1", 3), false);
        return;
      }

      var long_name = ui_view.com_lname.enter_lname.text.Replace(" ", "");
      // The last-name check is skipped when LanguageManager.isPt() is true.
      if (!GameHelper.CheckNameValidly(long_name) && !LanguageManager.isPt())
      {
        GameHelper.ShowTips(Localization.GetContentParams("empty_account1", 4), false);
        return;
      }

      // Values are stored only after every check passes.
      GameData.ExchangeAccount.Value = account;
      // Spaces were stripped above, so the full name has exactly one space between the two parts.
      GameData.ExchangeName.Value = short_name + " " + long_name;
      GameData.short_name = short_name;
      GameData.long_name = long_name;
      EnterQuestView();
    }
  }

  /// <summary>
  /// Ad task page (type 4). It shows videoCount/ad_need, and confirm is shown only once the count
  /// is reached; for example, 3/5 keeps process 0 and hides the button.
  /// </summary>
  void TaskPage()
  {
    Makeup2Config vo = MakeupLookup2.GetData(now_data.tableId);
    if (vo == null)
    {
      return;
    }
    ui_view.type.selectedIndex = 4;
    ui_view.com_task.text_task.text = Localization.GetContentParams("get_card");
    ui_view.com_task.text_payer.text = Localization.GetContentParams("saveingpot_claimed", now_data.GetAmountStr());
    ui_view.com_task.text_orderid.text = now_data.orderID;
    ui_view.com_task.text_task_title.SetVar("ad", vo.ad_need.ToString()).FlushVars();
    ui_view.com_task.text_ads.text = string.Format("{0}/{1}", now_data.videoCount, vo.ad_need);
    if (now_data.videoCount >= vo.ad_need)
    {
      ui_view.com_task.cont_process.selectedIndex = 1;
      ui_view.cont_confirm.selectedIndex = 0;
    }
    else
    {
      ui_view.com_task.cont_process.selectedIndex = 0;
      ui_view.cont_confirm.selectedIndex = 1;
    }

    // Rechecks the count at tap time; reached runs the loading screen and then ConsumeItem,
    // otherwise the panel closes.
    void TapBtn_confirm()
    {
      if (now_data.videoCount >= vo.ad_need)
      {
        GameHelper.ShowLoading(1f, 2f, ConsumeItem);
        return;
      }
      CtrlCloseUI();
    }

    void ConsumeItem()
    {
      ConsumeService.Consume(vo.item, vo.item_need, OnConsumed, true);
    }

    // Acts only on a successful consume: sets Inline, draws queue numbers, deducts item_need from
    // the balance, creates the next pot item, sends the tier's tracking event and re-renders.
    void OnConsumed(bool success)
    {
      if (!success)
      {
        return;
      }
      now_data.SetStatus(PotStatus.Inline);
      now_data.inlineInitNum = GameUtils.RandomRange(ConfigManager.GetCommonConf().inlineInitNum[0], ConfigManager.GetCommonConf().inlineInitNum[1]);
      // Drawn with inlineInitNum as its upper bound, so the starting position is tied to the
      // initial one.
      now_data.inlineNum = GameUtils.RandomRange(ConfigManager.GetCommonConf().inlineInitNum[0], now_data.inlineInitNum);
      now_data.order_time = GameHelper.GetNowTime(false);
      SaveManager.GetSaveObject().saveingpot_ch -= vo.item_need;
      EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.refreshGift, null);
      SavingPotManager.CreatSaveingPotItem();
      if (vo.id == 1)
      {
        TrackingService.SendEvent(GameEvents2.WithdrawEvent, GameEvents2.ShopEvents.withdraw_cash1, 1);
      }
      else if (vo.id == 2)
      {
        TrackingService.SendEvent(GameEvents2.WithdrawEvent, GameEvents2.ShopEvents.withdraw_cash2, 1);
      }
      else if (vo.id == 3)
      {
        TrackingService.SendEvent(GameEvents2.WithdrawEvent, GameEvents2.ShopEvents.withdraw_cash3, 1);
      }
      // Renders with the consumed entry first; for tier 3, now_data then points to the newest
      // history entry for later ticks and taps.
      InitUI();
      if (vo.id == 3)
      {
        now_data = SaveManager.GetSaveObject().saveingpot_history.Last();
      }
    }

    // The handler is bound after the local functions are declared; below the ad count, no handler
    // is set.
    if (now_data.videoCount >= vo.ad_need)
    {
      ui_view.btn_confirm.state.selectedIndex = 0;
      ui_view.btn_confirm.visible = true;
      ButtonUtil.SetClick(ui_view.btn_confirm, TapBtn_confirm, false, true);
    }
    else
    {
      ui_view.btn_confirm.state.selectedIndex = 1;
      ui_view.btn_confirm.visible = false;
    }
  }

  /// <summary>
  /// CheckProgressReward sets the watch button's touchability first, then SetInfoLine can override
  /// it after the activation count is bumped.
  /// </summary>
  void InitUIOfInline()
  {
    CheckProgressReward();
    ui_view.type.selectedIndex = 5;

    ActivionActiveInlineAndTimeReward(now_data.tableId);
    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshMakeupData, null);

    SetInfoLine();
  }

  void CheckProgressReward()
  {
    SavingPotEntry data = now_data;
    if (data == null)
    {
      return;
    }
    Makeup2Config vo = ConfigManager.GetConfig<Makeup2Config>().FirstOrDefault(x => x.id == data.tableId);
    if (vo == null)
    {
      return;
    }
    // Watching needs remaining ad speed-ups and a queue position above inlineMin.
    bool canWatch = vo.AD_Limit_times > data.WatchVideoSpeedNum && data.inlineNum > GameHelper.GetCommonModel().inlineMin;
    ui_view.btn_watch.touchable = canWatch;
  }

  /// <summary>
  /// Counts inline-view openings per tableId in a shared dictionary: the first opening stores 1 and
  /// later ones add 1. SetInfoLine only applies time reductions once the count exceeds 1.
  /// </summary>
  void ActivionActiveInlineAndTimeReward(int tableId)
  {
    int times;
    if (GameUtils.activeTimes_saveingpot.TryGetValue(tableId, out times))
    {
      times++;
      GameUtils.activeTimes_saveingpot[tableId] = times;
      return;
    }
    GameUtils.activeTimes_saveingpot.Add(tableId, 1);
  }

  void SetInfoLine()
  {
    SavingPotEntry data = now_data;
    // A position of 1 or less ends the queue: in RD mode OK advances to ticket; otherwise page 6
    // shows the payout hint and confirm closes.
    if (data.inlineNum <= 1)
    {
      if (GameHelper.isRDExchangeMode())
      {
        ui_view.cont_confirm.selectedIndex = 0;
        ButtonUtil.SetClick(ui_view.btn_inline_ok, () =>
        {
          now_data.SetStatus(PotStatus.ticket);
          SaveManager.SaveDataFunc();
          InitUI();
        }, false, true);
      }
      else
      {
        ui_view.cont_confirm.selectedIndex = 0;
        ui_view.type.selectedIndex = 6;
        ui_view.text_payhint.text = Localization.GetContentParams("saveingpot_get", now_data.amountStr);
        ui_view.text_query.text = GameData.ExchangeAccount.Value;
        ButtonUtil.SetClick(ui_view.btn_confirm, () => CtrlCloseUI(), false, true);
      }
    }
    else
    {
      ui_view.cont_confirm.selectedIndex = 1;
    }
    RankView rank = ui_view.com_newRecord.com_rank;
    rank.lab_title_des.text = GameHelper.getDesByKey("saving_pot_3");
    rank.lab_rank_tips.text = GameHelper.getDesByKey("saving_pot_4");
    Makeup2Config vo = ConfigManager.GetConfig<Makeup2Config>().FirstOrDefault(x => x.id == data.tableId);
    if (vo == null)
    {
      return;
    }
    // Reaching the ad speed-up limit hides the watch button and shows the used count.
    if (vo.AD_Limit_times <= data.WatchVideoSpeedNum)
    {
      ui_view.btn_watch.touchable = false;
      ui_view.btn_watch.visible = false;
      rank.content1.selectedIndex = 1;
      rank.text_rank1.SetVar("rank", data.WatchVideoSpeedNum.ToString()).FlushVars();
    }
    else
    {
      ui_view.btn_watch.touchable = true;
      ui_view.btn_watch.visible = true;
      rank.content1.selectedIndex = 0;
      rank.text_rank1.SetVar("rank", vo.AD_Down.ToString()).FlushVars();
    }
    // The login row shows the limit once reached, or else the configured reduction range as "a-b".
    if (vo.Login_Limit_times <= data.loginSpeedNum)
    {
      rank.content2.selectedIndex = 1;
      rank.text_rank2.SetVar("rank", vo.Login_Limit_times.ToString()).FlushVars();
    }
    else
    {
      rank.content2.selectedIndex = 0;
      string loginDown = GameHelper.GetCommonModel().inlineLoginDown[0].ToString() + "-" + GameHelper.GetCommonModel().inlineLoginDown[1].ToString();
      rank.text_rank2.SetVar("rank", loginDown).FlushVars();
    }
    // Below the active limit, elapsed play time lowers the queue position.
    if (vo.Active_Limit_times <= data.activeSpeedNum)
    {
      rank.content3.selectedIndex = 1;
      rank.text_rank3.SetVar("rank", vo.Active_Limit_times.ToString()).FlushVars();
    }
    else
    {
      rank.content3.selectedIndex = 0;
      rank.text_rank3.SetVar("time", vo.Active_time.ToString()).FlushVars();
      rank.text_rank3.SetVar("rank", vo.Active_time_Down.ToString()).FlushVars();
      int _int_50_completed;
      if (GameUtils.activeTimes_saveingpot.TryGetValue(data.tableId, out _int_50_completed))
      {
        if (_int_50_completed > 1)
        {
          // Counts whole Active_time periods in minutes since activeMinute, using Time.time
          // seconds of the current run. For example, 1000 - 400 = 600 s is 10 minutes, and with
          // Active_time 5 that is 2 periods.
          int cal = ((int)Time.time - data.activeMinute) / 60 / vo.Active_time;
          if (cal > 0)
          {
            // Resets the start to now, so a partial period left over is dropped.
            data.activeMinute = (int)Time.time;
            // For example, 2 periods with Active_time_Down 3 reduce by 6; with activeSpeedNum 8
            // and limit 10 this is capped at 2.
            int reduce = cal * vo.Active_time_Down;
            // Above the limit the count is clamped without touching inlineNum.
            if (data.activeSpeedNum > vo.Active_Limit_times)
            {
              data.activeSpeedNum = vo.Active_Limit_times;
            }
            else
            {
              if (data.activeSpeedNum + reduce > vo.Active_Limit_times)
              {
                reduce = vo.Active_Limit_times - data.activeSpeedNum;
              }
              data.activeSpeedNum += reduce;
              data.inlineNum -= reduce;
            }
            // The position is floored at inlineMin.
            if (data.inlineNum < GameHelper.GetCommonModel().inlineMin)
            {
              data.inlineNum = GameHelper.GetCommonModel().inlineMin;
            }
          }
        }
        else
        {
          // At the first opening only the start time is stamped.
          data.activeMinute = (int)Time.time;
        }
      }
    }
    rank.text_ranks.text = data.inlineNum.ToString();
  }

  /// <summary>
  /// Coupon list (type 7). Existing coupons are sorted unclaimed first, then by amount descending.
  /// </summary>
  void InitUIOfTicket()
  {

    Makeup2Config vo = MakeupLookup2.GetData(now_data.tableId);
    ui_view.type.selectedIndex = 7;
    if (now_data.rdData != null && now_data.rdData.Count > 0)
    {
      now_data.rdData.Sort((a, b) =>
      {
        if (a.isClaimed == b.isClaimed)
        {
          return b.coupon_mount.CompareTo(a.coupon_mount);
        }
        else
        {
          if (!a.isClaimed)
          {
            return -1;
          }
          else
          {
            return 1;
          }
        }
      });
    }
    else
    {
      // With no coupons yet, item_need is split greedily over PotExchange sorted descending. For
      // example, 25 over [10, 5] gives two 10s and one 5, and a remainder smaller than the last
      // denomination gets no coupon.
      now_data.rdData = new List<CouponItem>();

      int[] exchangeArray = ConfigManager.GetCommonConf().PotExchange;
      Array.Sort(exchangeArray, (x, y) => y.CompareTo(x));
      int v = vo.item_need;
      var res = new List<int>();
      for (int i = 0; i < exchangeArray.Length; i++)
      {
        res.Add(v / exchangeArray[i]);
        v = v % exchangeArray[i];
        for (int j = 0; j < res[i]; j++)
        {
          CouponItem rd = new CouponItem();
          rd.code = GameHelper.GenerateUniqueKey1(vo, i);
          rd.coupon_mount = exchangeArray[i];
          rd.isClaimed = false;
          now_data.rdData.Add(rd);
        }
      }
      GameData.MakeupTaskHistory.Save();
    }

    // The label shows item_need minus claimed amounts; for example, 25 with one 10 claimed shows
    // 15.
    int v2 = 0;
    for (int i = 0; i < now_data.rdData.Count; i++)
    {
      if (now_data.rdData[i].isClaimed)
      {
        v2 += now_data.rdData[i].coupon_mount;
      }
    }
    ui_view.lab_mn.text = GameHelper.Get102Str((decimal)(vo.item_need - v2));
    ui_view.list_kicket.itemRenderer = (int index, ListItemBase obj) =>
    {
      int i = index;
      TicketItemView item = (TicketItemView)obj;
      item.lab_num.text = GameHelper.GetPriceInt((decimal)now_data.rdData[i].coupon_mount);
      if (now_data.rdData[i].isClaimed)
      {
        item.btn_claim.state.selectedIndex = 1;
        item.btn_claim.title = Localization.GetContentParams("claimed");
      }
      else
      {
        item.btn_claim.state.selectedIndex = 0;
        item.btn_claim.title = Localization.GetContentParams("claim");
      }
      // Claiming marks the coupon, stores it as lastRdData, shows the code page and then saves.
      ButtonUtil.SetClick(item.btn_claim, () =>
      {
        now_data.SetStatus(PotStatus.code);
        now_data.rdData[i].isClaimed = true;
        now_data.lastRdData = now_data.rdData[i];
        InitUIOfCode();
        GameData.MakeupTaskHistory.Save();
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshSaveingPot, null);
        SaveManager.SaveDataFunc();

      }, false, true);
    };

    ui_view.list_kicket.numItems = now_data.rdData.Count;
  }
  /// <summary>
  /// Code view (type 8). Without lastRdData it falls back to the ticket status and page index
  /// without rebuilding the list.
  /// </summary>
  void InitUIOfCode()
  {
    if (now_data.lastRdData == null)
    {
      ui_view.type.selectedIndex = 7;
      now_data.SetStatus(PotStatus.ticket);
      return;
    }
    ui_view.type.selectedIndex = 8;
    int v = 0;
    for (int i = 0; i < now_data.rdData.Count; i++)
    {
      if (now_data.rdData[i].isClaimed)
      {
        v += now_data.rdData[i].coupon_mount;
      }
    }
    Makeup2Config vo = MakeupLookup2.GetData(now_data.tableId);
    ui_view.lab_mn2.text = GameHelper.Get102Str((decimal)(vo.item_need - v));
    ui_view.lab_ticket.text = GameHelper.GetPriceInt((decimal)now_data.lastRdData.coupon_mount);
    ui_view.lab_code.text = now_data.lastRdData.code;
    // Back returns the entry to ticket and re-renders through InitUI, which rebuilds the sorted
    // list.
    ButtonUtil.SetClick(ui_view.btn_back, () =>
    {
      ui_view.type.selectedIndex = 7;
      now_data.SetStatus(PotStatus.ticket);
      InitUI();
    }, false, true);
    ButtonUtil.SetClick(ui_view.btn_copy, () =>
    {
      GameHelper.CopyText(ui_view.lab_code.text);
    }, false, true);
    ButtonUtil.SetClick(ui_view.btn_contact_us, () =>
    {
      // Contact opens the tier's C_ShopURL through the open_wb event and closes the panel.
      H5Data h5 = new H5Data() { normal = false, url = vo.C_ShopURL };
      EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.open_wb, h5);
      CtrlCloseUI();
    }, false, true);
  }

  void Ticket()
  {
    // The server result callback is empty; InitUI next routes a None entry with a stored account
    // to the confirm page.
    GameServerApi.PayOutUserInfo<OrderStatus>(GameData.ExchangeAccount.Value, GameData.short_name, GameData.long_name, (success, status) => { });
    TrackingService.SendEvent(GameEvents2.WithdrawEvent, GameEvents2.ShopEvents.WithdrawMessage, 1);
    InitUI();
  }


  /// <summary>
  /// Drops the oldest pair and appends a random one, then rewrites all four labels so each line
  /// moves up by one. It relies on the four pairs from InitUIOfProgresser.
  /// </summary>
  void InitBubbleText()
  {
    names_moneys.RemoveAt(0);

    int name_index = UnityEngine.Random.Range(0, name_list.Count);
    int money_index = UnityEngine.Random.Range(0, money_list.Count);
    names_moneys.Add(new string[] { name_list[name_index], money_list[money_index] });
    for (int i = 0; i < 4; i++)
    {
      // RD mode shows an inline image before the amount; otherwise it shows "$".
      if (GameHelper.isRDExchangeMode())
      {
        texts[i].text = Localization.GetContent("congratulations") + ",[color=#ad4800][size=36] " + names_moneys[i][0] + " [/size][/color]"
          + Localization.GetContent("exchange_success") + "[color=#ad4800]<img src='ui://o9974uc5t9w7c3'/>" + names_moneys[i][1] + "[/color]";
      }
      else
      {
        texts[i].text = Localization.GetContent("congratulations") + ",[color=#ad4800][size=36] " + names_moneys[i][0] + " [/size][/color]"
          + Localization.GetContent("exchange_success") + "[color=#ad4800]$" + names_moneys[i][1] + "[/color]";
      }
    }
  }

  /// <summary>
  /// Adds the four broadcast labels and fills the first four random pairs; runs once per OnShow.
  /// </summary>
  void InitUIOfProgresser()
  {
    texts.Add((TextLabel)ui_view.broad.rich_text0);
    texts.Add((TextLabel)ui_view.broad.rich_text1);
    texts.Add((TextLabel)ui_view.broad.rich_text2);
    texts.Add((TextLabel)ui_view.broad.rich_text3);
    for (int i = 0; i < 4; i++)
    {
      int name_index = UnityEngine.Random.Range(0, name_list.Count);
      int money_index = UnityEngine.Random.Range(0, money_list.Count);
      names_moneys.Add(new string[] { name_list[name_index], money_list[money_index] });
      if (GameHelper.isRDExchangeMode())
      {
        texts[i].text = Localization.GetContent("congratulations") + ",[color=#ad4800][size=36] " + names_moneys[i][0] + " [/size][/color]"
          + Localization.GetContent("exchange_success") + " [color=#ad4800]<img src='ui://o9974uc5t9w7c3'/>" + names_moneys[i][1] + "[/color]";
      }
      else
      {
        texts[i].text = Localization.GetContent("congratulations") + ",[color=#ad4800][size=36] " + names_moneys[i][0] + " [/size][/color]"
          + Localization.GetContent("exchange_success") + "[color=#ad4800]$" + names_moneys[i][1] + "[/color]";
      }
    }
  }

  void CheckChangeText()
  {
    // debugCount is incremented before this check, so transitions run at counts 3, 6 and 9, once
    // every three ticks, with InitBubbleText passed to Transition.Play.
    if (debugCount % 3 == 0)
    {
      ui_view.broad.Transition.Play(InitBubbleText);
    }
  }
}
