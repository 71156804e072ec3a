/*
 * Chat chooser popup with a gold counter, a close button and three chat-type buttons that each
 * carry a red dot. OnShow moves the gold button by the screen's top inset and fills in the gold
 * amount. It then binds the buttons and refreshes the dots. Gold_refresh and RefreshRedDot
 * listeners keep both up to date while the popup is open. Each choice passes index 0, 1 or 2 to
 * OpenChat, which checks the unlock state before dispatching the chat open message with that
 * index.
 */
using GartaZa;
using UnityEngine;

/// <summary>
///   <para>选择聊天</para>
/// </summary>
public class ChatChooseUI : UIBase
{
    public ChatChooseUI(ChatChooseModule ctrl) : base(ctrl)
    {
        this.uiName = "ChatChooseUI";
        _ctrl = ctrl;
    }

    /// <summary>
    /// The argument is ignored, so this method can also be the Gold_refresh listener. N0 adds group
    /// separators and no decimals, e.g. 12345 shows as "12,345" under an invariant-style culture.
    /// </summary>
    public void SetTopCurr(object a = null)
    {
        (_holder.btn_gold as GoldComponent).text_gold.text = $"{GameData.Coin.Value:N0}";
    }

    #region UIBase

    private ChatChooseModule _ctrl;
    private ChatSubsystem _subsystem;
    private ChatChoosePanel _holder;

    protected override void OnInitialize()
    {}

    protected override void OnHide()
    {}

    ///<summary>UI初始化</summary>
    protected override void BindView()
    {
        // The `as` cast leaves _holder null if baseUI is not a ChatChoosePanel.
        _holder = baseUI as ChatChoosePanel;
    }

    ///<summary>UI信息初始化</summary>
    protected override void ConfigureUI(UIConfig config)
    {
        config.packageName = "LG_AIchat";
        config.assetName = "com_chatChoose";
        config.layerType = UILayer.Popup;
        config.isNeedOpenAnim = false;
        config.isNeedCloseAnim = false;
        config.isNeedUIMask = true;
    }

    ///<summary>UI打开</summary>
    ///<param name="args">界面参数</param>
    protected override void OnShow(object args)
    {
        // Runs only when the safe area stops short of the screen top. The offset is that gap minus
        // 15, e.g. height 2400 and yMax 2310 add 75 to y.
        if (Screen.height - Screen.safeArea.yMax != 0)
        {
            _holder.btn_gold.y += Screen.height - Screen.safeArea.yMax-15;
        }
        SetTopCurr();
        ButtonUtil.SetClick(_holder.btn_close, this.ClosePanel, false, true);
        this.RefreshRedDot();
        ButtonUtil.SetClick(_holder.ChooseButton0, this.OnClickEmotion, false, true);
        ButtonUtil.SetClick(_holder.ChooseButton1, this.OnClickChat, false, true);
        ButtonUtil.SetClick(_holder.ChooseButton2, this.OnClickLove, false, true);
    }

    ///<summary>添加界面监听</summary>
    protected override void RegisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Gold_refresh, this.SetTopCurr);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.RefreshRedDot, this.RefreshRedDot);
    }

    ///<summary>移除界面监听</summary>
    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Gold_refresh, this.SetTopCurr);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.RefreshRedDot, this.RefreshRedDot);
    }
    #endregion

    private void ClosePanel()
    {
        UIDispatcher.Dispatch(UiMessageIds.ChatChooseUI_Close, null);
    }

    private void OnClickEmotion()
    {
        OpenChat(0);
    }

    private void OnClickChat()
    {
        OpenChat(1);
    }

    private void OnClickLove()
    {
        OpenChat(2);
    }

    private void OpenChat(int chatType)
    {
        // Three cases. A negative IsUnlockChat without the VIP privilege opens the secret unlock
        // popup with argument 3. Exactly 0 opens the unlock tips popup with 3. A positive value,
        // or a negative one with the privilege (e.g. -1), falls through and opens the chat.
        if (GameData.IsUnlockChat.Value < 0 && !GameHelper.GetVipPrivilege(ConvertExtensions.As<int>(ConfigKeys.UnlockAssitant, 0, null, null)))
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.SecretUnlockUI_Open, 3);
            return;
        }
        if (GameData.IsUnlockChat.Value == 0)
        {
            EventDispatcher<UIEventType, uint, object>.Instance.Dispatch(UiMessageIds.UnlockTipsUI_Open, 3);
            return;
        }
        UIDispatcher.Dispatch(UiMessageIds.ChatUI_Open, chatType);
    }

    private void RefreshRedDot(object args = null)
    {
        // Uses the same indices 0–2 that the three choice buttons pass to OpenChat.
        _holder.ChooseButton0.red.visible = ChatHelper.GetChatRed(0);
        _holder.ChooseButton1.red.visible = ChatHelper.GetChatRed(1);
        _holder.ChooseButton2.red.visible = ChatHelper.GetChatRed(2);
    } 
}
