using UnityEngine;

/// <summary>
/// Cash-out screen for one exchange order (the open argument, else the newest order): payout
/// details, then the balance and level check, the ad task, the queue, and at the front of the
/// queue the redeem code or the payout notice. The cont_state pages follow the saving pot screen.
/// </summary>
public class MakeupConfirmPanel : UIBase
{
    private const int PageForm = 1;
    private const int PageDetails = 2;
    private const int PageCheck = 3;
    private const int PageTask = 4;
    private const int PageQueue = 5;
    private const int PagePaid = 6;
    private const int PageCode = 8;

    private ConfirmView view;
    private ExchangeOrder order;
    private MakeupConfig config;

    public MakeupConfirmPanel(MakeupConfirmUIManager manager) : base(manager)
    {
        uiName = "MakeupConfirmUI";
    }

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "tixian";
        config.assetName = "com_confirm";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    protected override void BindView()
    {
        view = baseUI as ConfirmView;
    }

    protected override void OnShow(object args)
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, false);
        order = args as ExchangeOrder ?? System.Linq.Enumerable.LastOrDefault(GameData.MakeupTaskHistory.Value);
        ButtonUtil.SetClick(view.btn_close, CtrlCloseUI, false, true);
        Refresh();
    }

    protected override void OnHide()
    {
        GameHelper.showGameUI = true;
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, true);
    }

    private void Refresh()
    {
        config = order == null ? null : MakeupLookup.GetData(order.tableId);
        if (config == null)
        {
            return;
        }
        view.text_nowch.text = GameHelper.Get102Str(GameData.Ticket.Value);
        if (order.status == MakeupTaskStatus.Inline)
        {
            ShowQueue();
        }
        else if (order.status == MakeupTaskStatus.Task)
        {
            ShowTask();
        }
        else if (GameData.ExchangeAccount.Value == null)
        {
            ShowForm();
        }
        else
        {
            ShowCheck();
        }
    }

    private void ShowForm()
    {
        view.cont_state.selectedIndex = PageForm;
        ButtonUtil.SetClick(view.btn_confirm, () =>
        {
            // Spaces are stripped first, so a field of spaces counts as empty.
            string account = view.com_info.enter_email.text?.Replace(" ", "");
            string firstName = view.com_fname.enter_fname.text?.Replace(" ", "");
            string lastName = view.com_lname.enter_lname.text?.Replace(" ", "");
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
            if (!GameHelper.CheckNameValidly(firstName))
            {
                GameHelper.ShowTips(Localization.GetContentParams("empty_account1", 3), false);
                return;
            }
            if (!GameHelper.CheckNameValidly(lastName))
            {
                GameHelper.ShowTips(Localization.GetContentParams("empty_account1", 4), false);
                return;
            }
            GameData.ExchangeAccount.Value = account;
            GameData.ExchangeName.Value = firstName + " " + lastName;
            GameData.short_name = firstName;
            GameData.long_name = lastName;
            ShowDetails();
        }, false, true);
    }

    private void ShowDetails()
    {
        view.cont_state.selectedIndex = PageDetails;
        view.com_pay.text_name.text = GameData.ExchangeName.Value;
        view.com_pay.text_email.text = GameData.ExchangeAccount.Value;
        ButtonUtil.SetClick(view.com_pay.btn_change, () =>
        {
            GameData.ExchangeName.Value = null;
            GameData.ExchangeAccount.Value = null;
            ShowForm();
        }, false, true);
        ButtonUtil.SetClick(view.btn_confirm, () =>
        {
            GameServerApi.PayOutUserInfo<OrderStatus>(GameData.ExchangeAccount.Value, GameData.short_name, GameData.long_name, (success, status) => { });
            TrackingService.SendEvent(GameEvents2.WithdrawEvent, GameEvents2.ShopEvents.WithdrawMessage, 1);
            Refresh();
        }, false, true);
    }

    // The balance and the level must reach the order's needs before its ad task starts.
    private void ShowCheck()
    {
        view.cont_state.selectedIndex = PageCheck;
        decimal balance = GameData.Ticket.Value;
        view.text_title.text = order.GetAmountText();
        view.text_condi1.text = GameHelper.Get102Str(balance) + "/" + GameHelper.Get102Str((decimal)config.item_need);
        view.pb_condi1.value = Mathf.Min(100f, (float)balance * 100f / config.item_need);
        view.text_chneedlv.text = config.levels_need.ToString();
        bool ready = balance >= config.item_need && GameHelper.GetLevel() > config.levels_need;
        view.cont_confirm.selectedIndex = ready ? 0 : 1;
        ButtonUtil.SetClick(view.btn_confirm, () =>
        {
            if (!ready)
            {
                CtrlCloseUI();
                return;
            }
            order.SetStatus(MakeupTaskStatus.Task);
            GameData.MakeupTaskHistory.Save();
            Refresh();
        }, false, true);
    }

    private void ShowTask()
    {
        view.cont_state.selectedIndex = PageTask;
        view.com_task.text_orderid.text = order.orderID;
        view.com_task.text_payer.text = order.GetAmountText();
        view.com_task.text_task_title.SetVar("ad", config.ad_need.ToString()).FlushVars();
        view.com_task.text_ads.text = string.Format("{0}/{1}", order.videoCount, config.ad_need);
        bool done = order.videoCount >= config.ad_need;
        view.com_task.cont_process.selectedIndex = done ? 1 : 0;
        view.cont_confirm.selectedIndex = done ? 0 : 1;
        // MakeupTaskManager counts each rewarded ad on the order.
        ButtonUtil.SetClick(view.btn_task_watch, () => GameHelper.ShowVideoAd("MakeupTaskAd", ok => Refresh()), false, true);
        ButtonUtil.SetClick(view.btn_confirm, () =>
        {
            if (!done)
            {
                CtrlCloseUI();
                return;
            }
            ConsumeService.Consume(config.item, config.item_need, OnConsumed, true);
        }, false, true);
    }

    private void OnConsumed(bool success)
    {
        if (!success)
        {
            return;
        }
        var common = ConfigManager.GetCommonConf();
        order.SetStatus(MakeupTaskStatus.Inline);
        order.inlineInitNum = GameUtils.RandomRange(common.inlineInitNum[0], common.inlineInitNum[1]);
        order.inlineNum = GameUtils.RandomRange(common.inlineInitNum[0], order.inlineInitNum);
        order.order_time = GameHelper.GetNowTime(false);
        GameData.MakeupTaskHistory.Save();
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshMakeupData, null);
        Refresh();
    }

    private void ShowQueue()
    {
        if (order.inlineNum <= 1)
        {
            ShowFront();
            return;
        }
        view.cont_state.selectedIndex = PageQueue;
        RankView rank = view.com_newRecord.com_rank;
        rank.text_ranks.text = order.inlineNum.ToString();
        rank.text_rank1.SetVar("rank", config.AD_Down.ToString()).FlushVars();
        bool canSpeedUp = order.WatchVideoSpeedNum < config.AD_Limit_times;
        view.btn_watch.visible = canSpeedUp;
        // MakeupTaskManager moves every queued order forward on each rewarded ad.
        ButtonUtil.SetClick(view.btn_watch, () => GameHelper.ShowVideoAd("MakeupSpeedAd", ok => Refresh()), false, true);
    }

    private void ShowFront()
    {
        if (!GameHelper.isRDExchangeMode() || config.T_Redeemcode == null || config.T_Redeemcode.Length == 0)
        {
            view.cont_state.selectedIndex = PagePaid;
            view.text_payhint.text = Localization.GetContentParams("saveingpot_get", order.GetAmountText());
            view.text_query.text = GameData.ExchangeAccount.Value;
            ButtonUtil.SetClick(view.btn_confirm, CtrlCloseUI, false, true);
            return;
        }
        view.cont_state.selectedIndex = PageCode;
        view.lab_ticket.text = order.GetAmountText();
        view.lab_code.text = config.T_Redeemcode[(order.id - 1) % config.T_Redeemcode.Length];
        ButtonUtil.SetClick(view.btn_copy, () => GameHelper.CopyText(view.lab_code.text), false, true);
        ButtonUtil.SetClick(view.btn_contact_us, () =>
        {
            EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.open_wb, new H5Data { normal = false, url = config.T_ShopURL });
            CtrlCloseUI();
        }, false, true);
    }
}
