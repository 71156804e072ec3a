/*
 * Runs the hall screen: it opens and closes a HallPanel on UI messages, passes reward-fly game
 * events on to the panel, and copies coin and ticket values from GameData into the shared
 * CoinDisplayData model when the matching fly flag is off. It also counts OneSecondTick callbacks
 * and, past 300, posts a settingRefresh request. If the reply's setting differs from the one
 * stored in PlayerPrefs, the reply replaces the login model's setting and a config fetch is
 * dispatched. RegisterEvents and UnregisterEvents must be called as a pair, or the listeners and
 * the tick subscription outlive the controller.
 */
using GartaZa;
using PrivoVel.Common.Base;
using UnityEngine;

public class HallUI : UIControllerBase
{
    private HallPanel HallRootParentUI;
    private CoinDisplayData hallModel;

    /// <summary>
    /// Threshold for m_counterTime0: the refresh fires once the counter passes it, which is on the
    /// 301st tick.
    /// </summary>
    private const float hour0MenuNetTime = 300;
    private int m_counterTime0;

    private uint ShowMsg = UiMessageIds.MainUI_Open;
    private uint CloseMsg = UiMessageIds.MainUI_Close;

    protected override void OnBindUI()
    {
        // Looked up by key and cast with as, so hallModel is null if no model of this type is
        // registered under that key.
        hallModel = ModelCenter<ModelKey>.Instance.GetModel("HallModel") as CoinDisplayData;
    }

    private void CtrlCheckUpDateTicket(object args = null)
    {
        bool isShowTickt = GameData.IsShowRewardFly102.Value;
        // GameData.Ticket is copied into the model only while IsShowRewardFly102 is false.
        if (!isShowTickt)
        {
            hallModel.showDollar = GameData.Ticket.Value;
            int TaskNum = GameData.MakeupTaskHistory.Value.Count;
        }
    }

    /// <summary>
    /// 定时的方法
    /// 计数超过阈值后刷新一次配置
    /// </summary>
    private void CounterTime0()
    {
        m_counterTime0++;
        if (m_counterTime0 > hour0MenuNetTime)
        {

            // The counter is reset before posting, so the next request waits another full 301
            // ticks whatever the reply time.
            m_counterTime0 = 0;
            SingletonMonoBehaviour<PrivoVel.NetKit.NetKit>.Instance.Post<PlayerLoginData>("settingRefresh", null, HandleSettingSynced, true, true, null);
        }
    }

    private void CtrlCoinShow(object args = null)
    {
        bool isShowCoin = GameData.IsShowRewardFly101.Value;
        if (!isShowCoin)
        {
            int CoinTemp = GameData.Coin.Value;
            hallModel.showCoin = CoinTemp;
            HallRootParentUI?.Set101(-1);
        }
    }

    /// <summary>
    /// 关闭加载界面，释放资源
    /// </summary>
    /// <param name="args"></param>
    public override void CloseUI(object args = null)
    {
        // Only a panel that is still open is closed, but the field is cleared either way so the
        // next OpenUI builds a fresh panel.
        if (HallRootParentUI != null && !HallRootParentUI.isClose)
        {
            HallRootParentUI.Close();
        }
        HallRootParentUI = null;
    }

    protected override void OnUnbindUI()
    {

    }

    private void CtrlTickFly(object args)
    {
        if (args != null)
        {
            HallRootParentUI?.OnUpdate101(args);
        }
    }

    private void CtrlCoinFly(object args)
    {
        if (args != null)
        {
            HallRootParentUI?.OnUpdate102(args);
        }
    }

    private void HandleSettingSynced(ApiResponse2<PlayerLoginData> a)
    {
        if (a.IsSuccess)
        {
            string config = PlayerPrefs.GetString("ConfigFileName");
            // The setting matches the stored config name, so there is nothing to reload.
            if (config.Equals(a.Data.Setting))
            {
                return;
            }
            else
            {
                GameHelper.GetLoginModel().Setting = a.Data.Setting;
                // Only a changed setting is written to the login model and announced through
                // GetConfig with argument 2.
                EventDispatcher<ServerEventGroup, uint, object>.Instance.Dispatch(ServerMessageIds.GetConfig, 2);
            }
        }
    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(ShowMsg, OpenUI);
        MessageCenter.AddListener(CloseMsg, CloseUI);

        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Update101, CtrlTickFly);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Update101Completed, CtrlCoinShow);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Update102, CtrlCoinFly);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Update102Completed, CtrlCheckUpDateTicket);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.RefreshConfig, UpdateRefresh);

        // This ties the refresh timer to the registration lifetime, and UnregisterEvents removes
        // the same handler.
        SingletonUnity<HallManager>.Instance.OneSecondTick += CounterTime0;
    }
    public override uint GetCloseUIMsg(string uiName)
    {
        return CloseMsg;
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return ShowMsg;
    }

    public override void OpenUI(object args = null)
    {
        // Open messages are ignored while a panel exists, so each controller holds at most one
        // HallPanel.
        if (HallRootParentUI == null)
        {
            HallRootParentUI = new HallPanel(this);
            HallRootParentUI.Open(args);
        }
    }

    public void UpdateRefresh(object obj = null)
    {

    }


    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(ShowMsg, OpenUI);
        MessageCenter.RemoveListener(CloseMsg, CloseUI);

        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Update101, CtrlTickFly);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Update102, CtrlCoinFly);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Update101Completed, CtrlCoinShow);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Update102Completed, CtrlCheckUpDateTicket);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.RefreshConfig, UpdateRefresh);

        SingletonUnity<HallManager>.Instance.OneSecondTick -= CounterTime0;
    }
}
