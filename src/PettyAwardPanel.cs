/*
 * Drives a popup that walks the player through claiming a small reward: a reward screen, an
 * account form, a confirmation screen and a detail screen, chosen through
 * view.state.selectedIndex. The step reached is saved in GameData.PettyState, so reopening the
 * panel resumes at the reward, form or detail screen. The confirmation screen (index 4) is not
 * written to PettyState and is left by going back to the form. Form input is checked, saved to
 * GameData and sent through GameServerApi.PayOutUserInfo, and success shows the detail screen.
 * That screen's amount, date, order id and day limit come from GameData or are generated once and
 * saved.
 */
using System;

public class PettyAwardPanel : UIBase {
    private PettyAwardUIController uiController;             // controller

    private PersonViewInfoModel pettyModel;            // model

    private PettyAwardDialog view;

    private System.Action onClosed;

    private System.Action pendingAction;

    private bool isRemoved = false;

    /// <summary>
    /// Copy of the saved step, read on each show. 0 means the flow has not started, and 1 to 3
    /// match the screen indices that RestoreState brings back.
    /// </summary>
    private int pettyState = 0;

    public PettyAwardPanel(PettyAwardUIController controller) : base(controller)
    {
        uiName = "PettyAwardUI";
        uiController = controller;
    }

    //显示欢迎界面
    private void ShowRewardPanel()
    {
        pettyState = GameData.PettyState.Value;
        int petty_reward = (int)GameHelper.GetCommonModel().SmallReward;
        view.com_get_panel.text_reward.text = GameHelper.Get102Str(petty_reward) ?? "";

        ButtonUtil.SetClick(view.com_get_panel.btn_get, ShowAccountInput); //领取按钮

        ButtonUtil.SetClick(view.btn_close, OnCloseClicked);    //关闭界面

        // A first visit (state 0) shows the reward screen and records state 1, so the next open
        // goes through RestoreState instead.
        if (pettyState == 0)
        {
            view.state.selectedIndex = 1;
            GameData.PettyState.Value = 1;
            return;
        }
        else
        {
            RestoreState(pettyState);
            return;
        }
    }

    protected override void OnHide() {
        // This undoes the StopArrowTouch false sent in OnShow. The two dispatches must
        // stay paired.
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, true);
		onClosed?.Invoke();
    }

    private void OnCloseClicked()
    {
        // Index 4 is the confirmation screen. Closing there returns to the account form, which
        // keeps the saved entries, instead of closing the panel.
        if (view.state.selectedIndex == 4)
        {
            ShowAccountInput();
            return;
        }
        CtrlCloseUI();
    }

    protected override void BindView() {
        view = baseUI as PettyAwardDialog;
    }

    protected override void OnShow(object a) {
		EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.StopArrowTouch, false);
        ShowRewardPanel();
    }

    private void ShowDetail()
    {
        view.state.selectedIndex=3;    //显示最后一个界面
        GameData.PettyState.Value = 3;
        int amount = GameData.PettyAmount.Value;
        // Zero means no amount was stored yet. The configured SmallReward is shown and saved, so
        // later opens keep showing that same amount.
        if (amount != 0)
        {
            view.com_detail.text_amount.SetVar("num", " "+GameHelper.Get102Str(amount)).FlushVars();
        }
        else
        {
            int petty_reward = (int)GameHelper.GetCommonModel().SmallReward;
            view.com_detail.text_amount.SetVar("num", " "+GameHelper.Get102Str(petty_reward)).FlushVars();
            GameData.PettyAmount.Value = petty_reward;
        }
        // The date is stored as yyyy.MM.dd, the exact format IsPettyDataExpired parses back.
        string dateTime = GameData.PettyDateTime.Value;
        if (!StringUtil.IsNullOrWhiteSpace(dateTime))
        {
            view.com_detail.text_data.SetVar("data", dateTime).FlushVars();
        }
        else
        {
            string nowDataTime = DateTime.Now.ToString("yyyy.MM.dd");
            view.com_detail.text_data.SetVar("data", nowDataTime).FlushVars();
            GameData.PettyDateTime.Value = nowDataTime;
        }
        string orderID = GameData.PettyOrderID.Value;
        if (!StringUtil.IsNullOrWhiteSpace(orderID))
        {
            view.com_detail.text_order.SetVar("order", orderID).FlushVars();
        }
        else
        {
            // A new order id is the eight date digits plus Random.Next(1000, 9999), whose upper
            // bound is exclusive, so the suffix runs from 1000 to 9998 and the id has 12
            // characters. It is saved so it is generated only once.
            string nowDataTime = DateTime.Now.ToString("yyyyMMdd");
            string randomInfo = new Random().Next(1000, 9999).ToString();
            view.com_detail.text_order.SetVar("order", nowDataTime+randomInfo).FlushVars();
            GameData.PettyOrderID.Value = nowDataTime + randomInfo;
        }
        string email=GameData.PettyAccount.Value;
        view.com_detail.text_email.SetVar("email",email).FlushVars();
        int limit_day=GameData.PettyDataLimit.Value;
        // Zero means no limit stored yet. ProcessingTime from the common model becomes the limit
        // and is saved.
        if (limit_day!=0)
        {
            view.com_detail.text_limit.SetVar("day",limit_day.ToString()).FlushVars();
        }
        else
        {
            int detail_day = (int)GameHelper.GetCommonModel().ProcessingTime;
            view.com_detail.text_limit.SetVar("day",(detail_day).ToString()).FlushVars();
            GameData.PettyDataLimit.Value = detail_day;
        }

        // This runs after the date and limit above are stored, because IsPettyDataExpired reads
        // them back from GameData. If the limit is not reached, the button keeps its default
        // visibility.
        if (IsPettyDataExpired())
        {
            view.com_detail.btn_redeem.visible = true;
            ButtonUtil.SetClick(view.com_detail.btn_redeem, OpenRedeemCode);
        }
    }

    protected override void ConfigureUI(UIConfig a) {
		a.packageName = "ZM_Petty";
    a.assetName = "com_petty_award";
    a.layerType = UILayer.Popup;
    a.isNeedOpenAnim = true;
    a.isNeedCloseAnim = true;
    a.isNeedUIMask = true;
    }

    private void ShowSecondConfirm(string account, string fname, string lname)
    {
        //进入协议
        view.state.selectedIndex = 4;
        IgnoreOPS.PaymentMsg message = new IgnoreOPS.PaymentMsg();
        message.email = account;
        message.first_name = fname;
        message.last_name = lname;
        view.com_second_confirm.text_account.SetVar("account", account).FlushVars();
        view.com_second_confirm.text_first_name.SetVar("name", fname).FlushVars();
        view.com_second_confirm.text_last_name.SetVar("name", lname).FlushVars();
        ButtonUtil.SetClick(view.com_second_confirm.btn_confirm, () =>
        {
            // Disabling the button stops repeated taps from sending more requests while one is
            // pending. It is re-enabled only on failure, since success moves on to the detail
            // screen.
            view.com_second_confirm.btn_confirm.enabled = false;
            GameServerApi.PayOutUserInfo<OrderStatus>(account, fname, lname, (b, c) => {
                if (b)
                {
                    ShowDetail();
                }
                else
                {
                    //保存信息失败
                    GameHelper.ShowTips("failed_save");
                    view.com_second_confirm.btn_confirm.enabled = true;
                }
            });
        });
    }

    /// <summary>
    /// 检测上次领取的小游戏时间是否达到限制
    /// </summary>
    /// <returns></returns>
    public bool IsPettyDataExpired()
    {
        // Compares whole days, since both sides are dates at midnight. With a limit of 3, a stored
        // date 3 days back gives TotalDays 3 and returns true, while 2 days back returns false. A
        // limit of 0 returns true whenever the stored date is today or earlier. The stored value
        // must be in yyyy.MM.dd form, or ParseExact throws a FormatException.
        int limit_day = GameData.PettyDataLimit.Value;
        DateTime nowTime = DateTime.Now.Date;
        DateTime pettyDateTime = DateTime.ParseExact(GameData.PettyDateTime.Value, "yyyy.MM.dd", System.Globalization.CultureInfo.InvariantCulture);
        TimeSpan difference = nowTime - pettyDateTime;
        return difference.TotalDays >= limit_day;
    }

    private void RestoreState(int a)
    {
        // Any value other than 1 to 3 leaves the controller index unchanged. Cases 2 and 3 also
        // call the screen builders, which refill the fields and bind the buttons.
        switch (a)
        {
            default: break;
            case 1:
                view.state.selectedIndex = 1;
                break;
            case 2:
                view.state.selectedIndex = 2;
                ShowAccountInput();
                break;
            case 3:
                view.state.selectedIndex = 3;
                ShowDetail();
                break;
        }
    }

    protected override void OnInitialize() {
        // The as-cast leaves pettyModel null if the model under this key is not a
        // PersonViewInfoModel.
        pettyModel = ModelCenter<ModelKey>.Instance.GetModel("PettyAwardModel") as PersonViewInfoModel;
    }

    private void ShowAccountInput()
    {
        view.state.selectedIndex = 2;//显示第二个界面
        GameData.PettyState.Value = 2;

        // Only non-blank saved values overwrite the input fields, so a blank saved value leaves
        // whatever text the field already holds.
        if (!StringUtil.IsNullOrWhiteSpace(GameData.PettyAccount.Value))
        {
            view.com_account.com_email.enter_email.text = GameData.PettyAccount.Value;
        }

        if (!StringUtil.IsNullOrWhiteSpace(GameData.PettyFirstName.Value))
        {
            view.com_account.com_first_name.enter_first_name.text = GameData.PettyFirstName.Value;
        }

        if (!StringUtil.IsNullOrWhiteSpace(GameData.PettyLastName.Value))
        {
            view.com_account.com_last_name.enter_last_name.text = GameData.PettyLastName.Value;
        }

        ButtonUtil.SetClick(view.com_account.btn_confirm, SubmitAccountInfo);

    }

    private void OpenRedeemCode()
    {
        //跳转到输兑换码界面
        UnityEngine.Debug.Log("click redeem code view----------------------");
        EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.RedeemCodeUI_Open);
        CtrlCloseUI();
    }

    private void SubmitAccountInfo()
    {
        //拿到用户填写的信息
        string email = view.com_account.com_email.enter_email.text.Replace(" ", "");
        if (email == "")
        {
            GameHelper.ShowTips("empty_account");
            return;
        }
        if (!GameHelper.CheckAccountValidly(email))
        {
            GameHelper.ShowTips("empty_account");
            return;
        }
        string first_name = view.com_account.com_first_name.enter_first_name.text.Replace(" ", "");
        if (!GameHelper.CheckNameValidly(first_name))
        {
            GameHelper.ShowTips("empty_account");
            return;
        }
        string last_name = view.com_account.com_last_name.enter_last_name.text.Replace(" ", "");
        // The last name is checked only when LanguageManager.isPt() is false, so in that case an invalid or
        // empty last name is still saved and sent.
        if (!GameHelper.CheckNameValidly(last_name)&&!LanguageManager.isPt())   //葡语中最后一个姓氏允许空
        {
            GameHelper.ShowTips("empty_account");
            return;
        }

        // Entries are saved before the server call, so reopening the form after a failed or
        // abandoned confirmation fills the fields in again through ShowAccountInput.
        GameData.PettyAccount.Value = email;
        GameData.PettyFirstName.Value = first_name;
        GameData.PettyLastName.Value = last_name;
        ShowSecondConfirm(email, first_name, last_name);
    }
}
