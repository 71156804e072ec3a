/*
 * Shows a popup that plays a Spine gift effect and grants the initial coin reward once. OnShow
 * moves the gold counter clear of any top safe-area inset, then InitData fills the texts, starts
 * the effect and wires the buttons. Finishing the intro animation switches to a looping one and
 * arms the reward button, whose press plays the opening animation and then changes the view state.
 * The get and close buttons both call GetAward, which dispatches a coin reward; on success it
 * saves the claimed flag and sends the close message after a delay, and on failure it allows
 * another try.
 */
using UnityEngine;
using DG.Tweening;
using GartaZa;

public class FirstRewardUI : UIBase
{
    private FirstAwardView UI;
    
    private EggRewardSubModule m_Model;

    private FirstRewardUIController m_Ui;

    /// <summary>
    /// Guards GetAward against repeated presses while a reward is pending; it is cleared again only
    /// when the reward reports failure.
    /// </summary>
    private bool isHaveGet = false;
    
    System.Action destoryFx;

    public FirstRewardUI(FirstRewardUIController ui) : base(ui)
    {
        uiName = "FirstRewardUI";
        m_Ui = ui;
    }

    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "ZM_Lobby_03";
        config.assetName = "com_first_award";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    protected override void OnShow(object obj)
    {
        // The difference is the screen height above the safe area; with a height of 2400 and a
        // yMax of 2320, the gold panel's y grows by 80.
        if (UnityEngine.Screen.height - UnityEngine.Screen.safeArea.yMax != 0)
        {
            UI.com_gold.y += UnityEngine.Screen.height - UnityEngine.Screen.safeArea.yMax;
        }
        InitData();
    }

    private void InitData()
    {
        UI.com_gold.GetChild("text_gold").text = $"{GameData.Coin.Value:N0}";
        UI.text_num.text = GameHelper.Get101Str(ConfigManager.GetCommonConf().InitialNum);
        // destoryFx is filled by the effect manager and invoked from OnHide to tear the
        // gift effect down.
        var sk = FXManager.Instance.SetFx<Spine.Unity.SkeletonAnimation>(UI.spine_parent, FxId.fx_first_reward, ref destoryFx);
        sk.state.SetAnimation(0, "newbie_reward_an01", false);
        sk.state.Complete += (x) =>
        {
            sk.state.SetAnimation(0, "newbie_reward_an02", true);
            // The reward button is wired only after the intro animation completes, and pressing it
            // turns off touch so the opening animation is started only once.
            ButtonUtil.SetClick(UI.btn_getreward, () =>
            {
                UI.btn_getreward.touchable = false;
                sk.state.SetAnimation(0, "newbie_reward_an03", false);
                sk.state.Complete += (entry) =>
                {
                    // Moves the view's state controller to index 1 once the opening animation
                    // ends.
                    UI.state.selectedIndex = 1;
                };
            }, false, true);
        };
        ButtonUtil.SetClick(UI.btn_get, GetAward, false, true);
        ButtonUtil.SetClick(UI.btn_close, GetAward, false, true);
    }

    protected override void OnHide()
    {
        // Null when no effect was set up; otherwise it removes the effect created in InitData.
        destoryFx?.Invoke();
    }

    private void GetAward()
    {
        if (isHaveGet) return;
        isHaveGet = true;
        // The coins fly from the centre of the money image to the centre of the gold counter's
        // icon.
        var mouseOriPos = GameHelper.GetUICenterPosition(UI.img_money, false);

        var finalTar = GameHelper.GetUICenterPosition(UI.com_gold.GetChild("icon"), false);

        int awardNum = ConfigManager.GetCommonConf().InitialNum;
        var coinGroup = new RewardCollection();
        // Flooring an int only converts it to decimal, so 5000 stays 5000.
        decimal floor = decimal.Floor(awardNum);
        var coinData = new RewardEntry(101, floor, RewardSource.AdTask, 0)
        {
            startPosition = mouseOriPos,
            endPosition = new Vector2(finalTar.x, finalTar.y)
        };
        coinGroup.AddReward(coinData);
        // The flags combine, so the reward updates the counter value and also flies coins between
        // the two positions set above.
        coinGroup.displayType = RewardDisplayType.ValueChange | RewardDisplayType.RewardFly;
        // On success the counter shows the award amount, the claimed flag is saved, and the close
        // message is sent 1.5 seconds later; the true argument makes that delay ignore the time
        // scale.
        coinGroup.AddCompleted((success) =>
        {
            if (success)
            {
                UI.com_gold.GetChild("text_gold").text = $"{awardNum:N0}";
                GameData.GetFirstReaward.Value = true;
                GameData.GetFirstReaward.Save();
                DOVirtual.DelayedCall(1.5f, () =>
                {
                    EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.FirstRewardUI_Close, null);
                }, true);
            }
            else
            {
                // Clearing the guard lets the player press again after a failed grant.
                isHaveGet = false;
            }
  
        });

        // The reward is handed to the GetReward listeners, which report back through the
        // completion callback above.
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.GetReward, coinGroup);
    }

    protected override void OnInitialize()
    {
        // The as-cast leaves m_Model null if the model stored under this key is not an
        // EggRewardSubModule.
        m_Model = ModelCenter<ModelKey>.Instance.GetModel("FirstRewardModel") as EggRewardSubModule;
    }

    protected override void BindView()
    {
        // OnShow and InitData read UI, so they depend on this binding having succeeded.
        UI = baseUI as FirstAwardView;
    }
}
