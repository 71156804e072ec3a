using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Newtonsoft.Json;
using DG.Tweening;
/// <summary>
/// AI角色聊天
/// </summary>
public class ChatUIController : UIBase
{
    private ChatUIModule module;
    private BuyPropPanel buyPropPanel;
    private int roleIndex = 2;//临时数据
    private ChatPanel panel;
    private ChatHistory chatHistory;
    private int shownCount;
    protected override void MarkRedDotRead()
    {
        ChatHelper.chat_red_list[roleIndex] = false;
        EventDispatcher<GameEventGroup, uint, object>.qqk.Dispatch(GameMessageIds.RefreshRedDot);
    }
    protected override void ConfigureWindow(UIConfig a)
    {
        a.packageName = "LG_AIchat";
        a.assetName = "com_chat";
        a.layerType = UILayer.Popup;
        a.isNeedOpenAnim = false;
        a.isNeedCloseAnim = false;
        a.isNeedUIMask = true;
    }
    public ChatUIController(ChatUIModule a) : base(a)
    {
        this.uiName = "ChatUI";
        this.module = a;
    }
    protected override void BindViews()
    {
        panel = baseUI as ChatPanel;
    }
    protected override void OnShow(object a)
    {
        if (a != null)
        {
            this.roleIndex = ((int)a);
        }
        if (GameData.ChatData.psd == null)
        {
            GameData.ChatData.psd = new List<ChatHistory>();
        }
        if (Screen.safeArea.y != 0)
        {
            panel.group_.qgi += Screen.safeArea.y - 15f;
        }
        Debug.Log(JsonConvert.SerializeObject(GameData.ChatData.psd));
        ButtonUtil.SetClick(panel.btn_close, CtrlCloseUI);
        panel.type.qah = panel.btn_tophead.type.qah = this.roleIndex;
        LoadChat();
        ButtonUtil.SetClick(panel.btn_photo, () => GameHelper.ShowTips("launching_soon", true));
        ButtonUtil.SetClick(panel.btn_video, () => GameHelper.ShowTips("launching_soon", true));
    }
    private void LoadChat()
    {
        Debug.Log(GameData.ChatData.psd);
        SetTopCurr();
        chatHistory = GameData.ChatData.psd.FirstOrDefault(a => a.role == PersonaCatalog.GetType(roleIndex));
        Debug.Log(JsonConvert.SerializeObject(chatHistory));
        if (GameData.ChatRecoverDays.psd != DateTime.Now.Day)
        {
            GameData.ChatFreeNumber.psd = GameHelper.GetCommonModel().FreeMessages;
            GameData.ChatRecoverDays.psd = DateTime.Now.Day;
        }
        RefreshSendButton();
        if (chatHistory != null)
        {
            chatHistory.content_list.RemoveAll(a => !IsSameDay(a.chat_time));
            if (chatHistory.content_list.Count > 100)
            {
                chatHistory.content_list.RemoveRange(0, chatHistory.content_list.Count - 100);
            }
            GameData.ChatData.Save();
            shownCount = chatHistory.content_list.Count;
            Debug.Log(shownCount + "..................");
            for (int j = 0; j < chatHistory.content_list.Count; j++)
            {
                if (chatHistory.content_list[j].type == 0)
                {
                    ChatTextRightItem a = (ChatTextRightItem)ObjectFactory.CreateObject("LG_AIchat", "item_chatText_right");
                    a.text_content.qay = chatHistory.content_list[j].text_content;
                    GameHelper.SetSelfAvatar(a.btn_head.load_avatar, GameData.PlayerAvatarId.psd);
                    panel.list_.AddChild(a);
                }
                else
                {
                    ChatTextLeftItem a = (ChatTextLeftItem)ObjectFactory.CreateObject("LG_AIchat", "item_chatText_left");
                    a.text_content.qay = chatHistory.content_list[j].text_content;
                    a.type.qah = this.roleIndex;
                    panel.list_.AddChild(a);
                }
            }
            if (shownCount > 3)
            {
                panel.list_.ScrollToView(shownCount - 1);
            }
            ChatHelper.CheckReply();
        }
        else
        {

            ChatHelper.GetMessage(roleIndex);
            DOVirtual.DelayedCall(1.00f, () =>
            {
                ChatHelper.CheckReply();
            });
        }
        ButtonUtil.SetClick(panel.btn_send, OnSendClick);
    }
    /// <summary>
    /// 判断最后一次对话的时间戳是否在同一天
    /// </summary>
    public static bool IsSameDay(long timestamp)
    {
        DateTime lastMsgTime = DateTimeOffset.FromUnixTimeSeconds(timestamp).DateTime;
        DateTime nowTime = DateTimeOffset.FromUnixTimeSeconds(GameHelper.GetNowTime()).DateTime;

        return lastMsgTime.Date == nowTime.Date; // 返回日期部分是否相等
    }
    private bool IsCurrentRole(ChatHistory a)
    {
        return a.role == PersonaCatalog.GetType(roleIndex);
    }
    /// <summary>
    /// 重新检查消息
    /// </summary>
    private void RefreshMessages(object a = null)
    {
        chatHistory = GameData.ChatData.psd.FirstOrDefault(IsCurrentRole);
        if (chatHistory.content_list.Count > this.shownCount)
        {
            if (hasTypingItem && ChatHelper.unshow_message[roleIndex] <= 0)
            {
                panel.list_.RemoveChildAt(shownCount);
                hasTypingItem = false;
            }
            for (int i = this.shownCount; i < chatHistory.content_list.Count; i++)
            {
                if (chatHistory.content_list[i].type == 1)
                {
                    ChatTextLeftItem item = (ChatTextLeftItem)ObjectFactory.CreateObject("LG_AIchat", "item_chatText_left");
                    item.text_content.qay = chatHistory.content_list[i].text_content;
                    item.type.qah = roleIndex;
                    if (ChatHelper.unshow_message[roleIndex] <= 0 || !hasTypingItem)
                    {
                        panel.list_.AddChild(item);
                    }
                    else
                    {
                        panel.list_.AddChildAt(item, panel.list_.qcd - 1);
                    }

                }
            }
            this.shownCount = chatHistory.content_list.Count;
            panel.list_.ScrollToView(shownCount - 1);
        }
    }
    /// <summary>
    /// 发送消息
    /// </summary>
    private void OnSendClick()
    {

        if (GameData.ChatFreeNumber.psd > 0 || GameData.ChatNumber.psd > 0)
        {
            if (StringUtil.IsNullOrWhiteSpace(panel.input_message.qay))
            {
                GameHelper.ShowTips("message_tips", true);
                return;
            }
            Debug.Log(panel.input_message.qay.Length);
            if (panel.input_message.qay.Length > 200)
            {
                GameHelper.ShowTips("character_limit", true);
                return;
            }
            if (GameData.ChatFreeNumber.psd > 0)
            {
                GameData.ChatFreeNumber.psd--;
            }
            else
            {
                GameData.ChatNumber.psd--;
            }
            RefreshSendButton();
            ChatHelper.SendMessage(roleIndex, panel.input_message.qay);
            shownCount++;
            DOVirtual.DelayedCall(4f, () =>
            {
                Debug.Log("重复一次");
                ChatHelper.CheckReply();

            });
            if (hasTypingItem)
            {
                panel.list_.RemoveChildAt(panel.list_.qef - 1);
            }
            ChatTextRightItem item = (ChatTextRightItem)ObjectFactory.CreateObject("LG_AIchat", "item_chatText_right");
            item.text_content.qay = panel.input_message.qay;
            GameHelper.SetSelfAvatar(item.btn_head.load_avatar, GameData.PlayerAvatarId.psd);
            panel.list_.AddChild(item);
            ChatTextLeftItem right_item = (ChatTextLeftItem)ObjectFactory.CreateObject("LG_AIchat", "item_chatText_left");
            right_item.ShowTransition.Play(-1, 0f, null);
            right_item.type.qah = roleIndex;
            panel.list_.AddChild(right_item);
            hasTypingItem = true;
            if (chatHistory == null)
            {
                chatHistory = new ChatHistory()
                {
                    role = PersonaCatalog.GetType(roleIndex),
                    content_list = new List<ChatContent>()
                };
                GameData.ChatData.psd.Add(chatHistory);
            }
            chatHistory.content_list.Add(new ChatContent()
            {
                type = 0,
                text_content = panel.input_message.qay,
                chat_time = GameHelper.GetNowTime()
            });
            GameData.ChatData.Save();
            panel.input_message.qay = "";
            this.panel.list_.ScrollToView(panel.list_.qef - 1);
            DOVirtual.DelayedCall(1f, () =>
            {
                ChatHelper.CheckReply();

            });
        }
        else
        {
            UIDispatcher.Dispatch(UiMessageIds.ChatNumberUI_Open);
        }

    }
    protected override void OnHide(object a)
    {

    }
    protected override void OnClose()
    {
    }
    protected override void OnResume(object a)
    {

    }
    protected override void OnDestroy()
    {
    }
    protected override void RegisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.qqk.AddListener(GameMessageIds.LiveChange, RefreshMessages);
        EventDispatcher<GameEventGroup, uint, object>.qqk.AddListener(GameMessageIds.AddChatNum, RefreshSendButton);

        EventDispatcher<GameEventGroup, uint, object>.qqk.AddListener(GameMessageIds.Gold_refresh, SetTopCurr);
    }
    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.qqk.RemoveListener(GameMessageIds.LiveChange, RefreshMessages);
        EventDispatcher<GameEventGroup, uint, object>.qqk.RemoveListener(GameMessageIds.AddChatNum, RefreshSendButton);
        EventDispatcher<GameEventGroup, uint, object>.qqk.RemoveListener(GameMessageIds.Gold_refresh, SetTopCurr);
    }

    private bool hasTypingItem;
    private void RefreshSendButton(object a = null)
    {
        if (GameData.ChatFreeNumber.psd == 0 && GameData.ChatNumber.psd == 0)
        {
            panel.btn_send.qax = Localization.GetContent("get_more");
        }
        else
        {
            panel.btn_send.qax = Localization.GetContent("Send");
        }
        if (GameData.ChatFreeNumber.psd > 0)
        {
            panel.btn_send.text_remainNum.qay = Localization.GetContentParams("Free_1", GameData.ChatFreeNumber.psd);
        }
        else
        {
            panel.btn_send.text_remainNum.qay = GameData.ChatNumber.psd.ToString();
        }
    }
    public void SetTopCurr(object a = null)
    {
        Debug.Log("刷新");
        (panel.btn_gold as GoldComponent).text_gold.qay = string.Format("{0:N0}", GameData.Coin.psd);
    }
}
