/*
 * Popup offering two ways to add chat uses: paying coins or watching a rewarded video ad. OnShow
 * calls RefreshUI, which reads the price and amounts from the common model. RefreshUI then fills
 * the texts and binds the close, coin and watch buttons. Each successful path raises ChatNumber,
 * dispatches AddChatNum, closes the popup and shows a "more_message" tip.
 */
using GartaZa;

/// <summary>
///   <para>添加语音次数</para>
/// </summary>
public class ChatNumberUI : UIBase
{
    public ChatNumberUI(ChatNumberModule ctrl) : base(ctrl)
    {
        this.uiName = "ChatNumberUI";
        _ctrl = ctrl;
    }

    private void RefreshUI()
    {
        ButtonUtil.SetClick(_holder.btn_close, this.CtrlCloseUI, false, true);
        // Index 0 is the coin price and index 1 is the number of chat uses granted, so the array
        // needs at least two entries. Example {100, 5}: the button reads "100", and a player with
        // 250 coins ends with 150 coins and 5 more uses.
        int[] array = GameHelper.GetCommonModel().CoinsAccess;
        _holder.text_coins.SetVar("coin", array[0].ToString()).FlushVars();
        _holder.text_coins.SetVar("num", array[1].ToString()).FlushVars();
        _holder.text_ads.SetVar("num", GameHelper.GetCommonModel().AdAccess.ToString()).FlushVars();
        _holder.btn_coins.title = array[0].ToString();
        ButtonUtil.SetClick(_holder.btn_coins, delegate
        {
            // Coins are taken only when the balance covers the price. Gold_refresh is dispatched
            // as well, so gold displays such as the chooser's counter pick up the new balance.
            if (GameData.Coin.Value >= array[0])
            {
                GameData.Coin.Value -= array[0];
                GameData.ChatNumber.Value += array[1];
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.AddChatNum, null);
                EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.Gold_refresh, null);
                this.CtrlCloseUI();
                GameHelper.ShowTips("more_message", true);
            }
            else
            {
                GameHelper.ShowTips("no_enough_gold", true);
            }
        }, false, true);
        ButtonUtil.SetClick(_holder.btn_watch, delegate
        {
            // Uses are added only when the ad callback reports true. AdAccess is read again at
            // that point rather than taken from the text shown. Gold_refresh is not sent because
            // coins do not change.
            GameHelper.ShowVideoAd("TaskReward", delegate(bool a)
            {
                if (a)
                {
                    GameData.ChatNumber.Value += GameHelper.GetCommonModel().AdAccess;
                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.AddChatNum, null);
                    this.CtrlCloseUI();
                    GameHelper.ShowTips("more_message", true);
                }
            });
        }, false, true);
    }
    private ChatNumberModule _ctrl;
    private ChatChooseHandler _handler;
    private ChatNumberPanel _holder;

    #region UIBase

    protected override void OnInitialize()
    {}

    protected override void OnHide()
    {}

    ///<summary>UI初始化</summary>
    protected override void BindView()
    {
        _holder = baseUI as ChatNumberPanel;
    }

    ///<summary>UI信息初始化</summary>
    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "LG_AIchat";
        config.assetName = "com_ChatNumber";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    ///<summary>UI打开</summary>
    ///<param name="args">界面参数</param>
    protected override void OnShow(object args)
    {
        RefreshUI();
    }

    protected override void RegisterListeners()
    {}

    protected override void UnregisterListeners()
    {}
    #endregion
}
