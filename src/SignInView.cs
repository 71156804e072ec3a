/*
 * Shows a 15-day daily reward popup and lets the player claim the next unclaimed day. OnShow
 * collects the day buttons, then RefreshList sets each day's look from GameData.SignState, a saved
 * list of claim times whose count is the number of days already claimed. The collect button is
 * bound to GetReward only when the next day can be claimed now. GetReward waits 0.3 seconds and
 * hands off to GetFly, which builds a RewardCollection and dispatches it. A claim time is
 * appended, saved and the list redrawn only when the completion callback reports success.
 * SignInModule opens the view on its open message and closes it on its close message, holding one
 * view at a time.
 */
using DG.Tweening;
using Newtonsoft.Json;
using GartaZa;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>UI: Attendance panel UI.</summary>
public class SignInView : UIBase
{
    /// <summary>Module.</summary>
    private SignInModule module;
    /// <summary>Attendance panel component.</summary>
    private SignInPanel signInPanel;

    /// <summary>Number of days shown.</summary>
    private int signNumber = 15;
    /// <summary>Day buttons.</summary>
    private List<SignDayButton> signList = new List<SignDayButton>();
    /// <summary>Daily reward configuration.</summary>
    private readonly List<SignDailyRewardConfig> signData = ConfigManager.GetConfig<SignDailyRewardConfig>();

    public SignInView(SignInModule module) : base(module)
    {
        uiName = "SignInViewUI";
        this.module = module;
    }

    protected override void OnInitialize()
    {

    }

    protected override void BindView()
    {
        signInPanel = baseUI as SignInPanel;
    }

    protected override void RegisterListeners()
    {

    }

    protected override void OnHide()
    {
        GameHelper.showGameUI = true;
    }

    protected override void OnShow(object args)
    {
        // Shifts the gold display by the height of the screen strip above the safe area; for
        // example, a 2400-pixel screen with the safe area top at 2320 adds 80.
        if (Screen.height - Screen.safeArea.yMax != 0)
        {
            signInPanel.com_gold.y += Screen.height - Screen.safeArea.yMax;
        }
        for (int i = 0; i < signNumber; i++)
        {
            // Buttons are found by the names btn_1 to btn_15, so list index i pairs with signData
            // index i.
            signList.Add(signInPanel.GetChild($"btn_{i + 1}") as SignDayButton);
        }
        RefreshList();
    }

    protected override void ConfigureUI(UIConfig parameter)
    {
        parameter.packageName = "ZM_Sign_06";
        parameter.assetName = "com_sign_in";
        parameter.layerType = UILayer.Popup;
        parameter.isNeedOpenAnim = true;
        parameter.isNeedCloseAnim = true;
        parameter.isNeedUIMask = true;
    }

    #region Day state

    /// <summary>Sets the state of one day.</summary>
    /// <param name="index">Day index.</param>
    private void SetRewardState(int index)
    {
        Debug.Log($" index ========== :{index}");
        SignDayButton item = signList[index];
        // Each call first resets the day to state 0 with its config id as title and touch off, so
        // a redraw never keeps an earlier state.
        item.state.selectedIndex = 0;
        item.title = signData[index].id.ToString();
        item.touchable = false;
        // Only the first configured quantity is shown, formatted by the 102 helper in gift mode
        // and by the 101 helper otherwise.
        item.reward_num.text = GameHelper.IsGiftSwitch() ?
            GameHelper.Get102Str(signData[index].quantity[0]) :
            GameHelper.Get101Str(signData[index].quantity[0]);
        // Every fifth day (indices 4, 9 and 14) uses state 2 unless it is already claimed.
        if (index % 5 == 4)
        {
            item.state.selectedIndex = 2;
        }

        // The claim count is also the index of the next claimable day: with 3 saved claims, days 0
        // to 2 are claimed and index 3 is next.
        var startIndex = GameData.SignState.Value.Count;
        bool isToday = true;
        if (startIndex > 0)
        {
            // isToday is read only when at least one claim exists; it checks whether the most
            // recent claim time falls on today.
            isToday = GameHelper.InToday(GameData.SignState.Value[startIndex - 1], 0, true);
        }
        item.is_gift.selectedIndex = GameHelper.IsGiftSwitch() ? 1 : 0;

        if (index < startIndex)
        {
            // Claimed days take state 3, which overrides the state 2 set for every fifth day.
            item.state.selectedIndex = 3;
        }
        else if (index == startIndex)
        {
            // The collect button starts in state 1 and the click is bound only if nothing is
            // claimed yet or the last claim was before today. With 3 claims and the last one made
            // today, day 3 keeps its default look and the button stays unbound. Once all 15 days
            // are claimed, no index matches and the button's state is left as it was.
            signInPanel.btn_collect.state.selectedIndex = 1;
            if (!(startIndex > 0 && isToday))
            {
                item.state.selectedIndex = 1;
                signInPanel.btn_collect.state.selectedIndex = 0;
                item.isCloseClickAnim = true;
                // The lambda captures this call's index, so the button claims the day being drawn.
                ButtonUtil.SetClick(signInPanel.btn_collect, () => GetReward(index), false, true);
            }
        }
    }
    #endregion

    /// <summary>Refreshes the list.</summary>
    private void RefreshList()
    {
        Debug.Log($"signList.Count:{signData.Count}");
        for (int i = 0; i < signNumber; i++)
        {
            SetRewardState(i);
        }
        // N0 adds group separators with no decimals, so 12345 coins show as 12,345 in an English
        // culture.
        signInPanel.com_gold.GetChild("text_gold").text = string.Format("{0:N0}", GameData.Coin.Value);
        // Rebinding on every refresh keeps the close button pointing at CtrlCloseUI.
        ButtonUtil.SetClick(signInPanel.close, CtrlCloseUI, false, true);
    }

    #region GetReward
    /// <summary>Gets the reward.</summary>
    /// <param name="index">Day index.</param>
    private void GetReward(int index)
    {
        // Clearing the handlers and disabling touch stops a second tap from claiming the same day
        // while the reward is pending.
        signInPanel.btn_collect.onClick.Clear();
        signInPanel.btn_collect.touchable = false;
        // The start point is taken now, before the delay, and the fly-in begins from it.
        var startPos = GameHelper.GetUICenterPosition(signInPanel.btn_collect, false);
        // The final true makes DOTween ignore time scale, so the 0.3 second delay runs in real
        // time.
        DOVirtual.DelayedCall(0.3f, () =>
        {
            signInPanel.btn_collect.state.selectedIndex = 1;
            GetFly(signData[index], startPos, signInPanel.btn_collect, index);
        }, true);
    }

    /// <summary>Sends the reward and its fly-in.</summary>
    /// <param name="vo">Data.</param>
    /// <param name="pos">Position.</param>
    private void GetFly(SignDailyRewardConfig vo, Vector2 pos, UiButton itemUI, int index)
    {
        GameHelper.addInterAdnumber();
        RewardCollection proxy = new RewardCollection();
        // item1 sets how many entries are made, and quantity is read at the same positions, so
        // quantity must be at least as long as item1.
        for (int i = 0; i < vo.item1.Length; i++)
        {
            decimal quan = vo.quantity[i];
            int item = 101;
            if (GameHelper.IsGiftSwitch())
            {
                // In gift mode the item becomes 102 and the amount comes from the 102 helper, with
                // decimal.Zero passed as the conversion default.
                quan = ConvertExtensions.As<decimal>(GameHelper.Get102Reward(quan), decimal.Zero, null, null);
                item = 102;
            }
            else
            {
                // Otherwise the item stays 101 and the amount is the 101 display string converted
                // back to a decimal.
                quan = ConvertExtensions.As<decimal>(GameHelper.Get101Str(vo.quantity[i]), decimal.Zero, null, null);
            }
            // Each entry flies from the collect button to a point offset by -150 and -136 from the
            // gold display.
            var info = new RewardEntry(item, quan, RewardSource.SignIn, index)
            {
                startPosition = pos,
                endPosition = new Vector2(signInPanel.com_gold.x - 150f, signInPanel.com_gold.y - 136f)
            };
            proxy.AddReward(info);
        }
        if (vo.is_com_reward)
        {
            // The dialog display is added only when is_com_reward is set.
            proxy.displayType = RewardDisplayType.ValueChange | RewardDisplayType.Dialog | RewardDisplayType.RewardFly;
        }
        else
        {
            proxy.displayType = RewardDisplayType.ValueChange | RewardDisplayType.RewardFly;
        }
        if (vo.is_double)
        {
            // When is_double is not set, the condition keeps whatever default RewardCollection
            // gives it.
            proxy.condition = RewardCondition.None;
        }
        // The callback runs only when the code handling the GetReward event invokes it. On false
        // nothing is recorded, and the collect button stays cleared and untouchable.
        proxy.AddCompleted((b) =>
        {
            if (b)
            {
                GameData.SignState.Value.Add(GameHelper.GetNowTime(false));
                GameData.SignState.Save();
                // The redraw sees one more claim, so this day turns claimed, and since the new
                // claim is today the next day stays unbound.
                RefreshList();
                SingletonUnity<AudioManager>.Instance.PlayDynamicEffect("dailyBonus_collect", 0f, false, true);
                // The gold text animates by the first configured quantity with item 101, whatever
                // the gift mode.
                GameUtils.ShowNumAnim(signInPanel.com_gold.GetChild("text_gold") as TextLabel, vo.quantity[0], 101, 1f);
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshRedDot, null);
            }
        });
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, proxy);
    }
    #endregion
}
/// <summary>Module: Attendance module.</summary>
public class SignInModule : UIControllerBase
{
    /// <summary>
    /// Holds the open view, or null when none is open.
    /// </summary>
    private SignInView openUIResource;
    /// <summary>Close message id.</summary>
    private readonly uint id = UiMessageIds.SignInUI_Close;
    /// <summary>Open message id.</summary>
    private readonly uint id2 = UiMessageIds.SignInUI_Open;

    protected override void OnBindUI()
    {
    }

    protected override void OnUnbindUI()
    {
    }

    /// <summary>Message registration.</summary>
    protected override void RegisterEvents()
    {
        // The open message calls OpenUI and the close message calls CloseUI.
        MessageCenter.AddListener(id2, new Action<object>(OpenUI));
        MessageCenter.AddListener(id, new Action<object>(CloseUI));
    }

    /// <summary>Close the UI.</summary> <param name="args">Parameter.</param>
    public override void CloseUI(object args = null)
    {
        // The reference is cleared even if the view already closed, so the next open builds a new
        // view.
        if (openUIResource != null && !openUIResource.isClose) openUIResource.Close();
        openUIResource = null;
    }

    /// <summary>Open UI.</summary> <param name="args">Parameter.</param>
    public override void OpenUI(object args = null)
    {
        // An open message that arrives while a view exists is ignored.
        if (openUIResource == null)
        {
            openUIResource = new SignInView(this);
            openUIResource.Open(args);
        }
    }

    /// <summary>Open message of the UI.</summary> <param name="uiName">UI.</param>
    /// <returns></returns>
    public override uint GetOpenUIMsg(string uiName)
    {
        // Returns the same id for any uiName.
        return id2;
    }

    /// <summary>Close message of the UI.</summary> <param name="uiName">UI.</param>
    /// <returns></returns>
    public override uint GetCloseUIMsg(string uiName)
    {
        return id;
    }

    /// <summary>Unsubscribe the messages.</summary>
    protected override void UnregisterEvents()
    {
        // New Action instances equal the registered ones because .NET delegates compare by target
        // and method.
        MessageCenter.RemoveListener(id2, new Action<object>(OpenUI));
        MessageCenter.RemoveListener(id, new Action<object>(CloseUI));
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }
}
