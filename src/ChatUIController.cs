/*
 * Drives the popup where the player chats with one role picked by index. On show it loads that
 * role's saved history from GameData.ChatData, keeps only today's entries and at most the last
 * 100, and builds bubbles: right-side bubbles for the player (type 0) and left-side bubbles for
 * the role. Sending spends a free message before a paid one, adds a player bubble plus an animated
 * placeholder bubble, stores the text and schedules ChatHelper.CheckReply. Replies arrive through
 * the LiveChange event, and RefreshMessages appends every stored entry past shownCount and swaps
 * out the placeholder tracked by hasTypingItem.
 */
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
    /// <summary>
    /// Used when OnShow gets no argument; it picks the persona, the visual state of the bubbles and
    /// header, and the slot in the ChatHelper arrays.
    /// </summary>
    private int roleIndex = 2;//临时数据
    private ChatPanel panel;
    private ChatHistory chatHistory;
    /// <summary>
    /// Number of content_list entries already shown as bubbles; RefreshMessages only adds entries
    /// from this index on.
    /// </summary>
    private int shownCount;
    protected override void OnHide()
    {
        // Clears this role's red-dot flag on hide and broadcasts RefreshRedDot so the indicator
        // redraws.
        ChatHelper.chat_red_list[roleIndex] = false;
        EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshRedDot);
    }
    protected override void ConfigureUI(UIConfig a)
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
    protected override void BindView()
    {
        panel = baseUI as ChatPanel;
    }
    protected override void OnShow(object a)
    {
        // A non-null argument must be a boxed int, because the cast throws for any other type.
        if (a != null)
        {
            this.roleIndex = ((int)a);
        }
        // Makes sure the list exists, because LoadChat searches it and OnSendClick adds to it.
        if (GameData.ChatData.Value == null)
        {
            GameData.ChatData.Value = new List<ChatHistory>();
        }
        // Moves the group down below a notch by the gap minus 15; for example, height 2400 and
        // safe-area top 2300 add 85 to y.
        if (Screen.height - Screen.safeArea.yMax != 0)
        {
            panel.group_.y += Screen.height - Screen.safeArea.yMax - 15f;
        }
        Debug.Log(JsonConvert.SerializeObject(GameData.ChatData.Value));
        ButtonUtil.SetClick(panel.btn_close, CtrlCloseUI);
        // Gives the panel and the header button the same role state.
        panel.type.selectedIndex = panel.btn_tophead.type.selectedIndex = this.roleIndex;
        LoadChat();
        ButtonUtil.SetClick(panel.btn_photo, () => GameHelper.ShowTips("launching_soon", true));
        ButtonUtil.SetClick(panel.btn_video, () => GameHelper.ShowTips("launching_soon", true));
    }
    private void LoadChat()
    {
        Debug.Log(GameData.ChatData.Value);
        SetTopCurr();
        // This is null when the role has no saved history yet, and the else branch below handles
        // that case.
        chatHistory = GameData.ChatData.Value.FirstOrDefault(a => a.role == PersonaCatalog.GetType(roleIndex));
        Debug.Log(JsonConvert.SerializeObject(chatHistory));
        // Daily refill: when the stored day of the month differs from today's, the free count is
        // reset to the common model's FreeMessages.
        if (GameData.ChatRecoverDays.Value != DateTime.Now.Day)
        {
            GameData.ChatFreeNumber.Value = GameHelper.GetCommonModel().FreeMessages;
            GameData.ChatRecoverDays.Value = DateTime.Now.Day;
        }
        // Runs after the refill so the label shows the refreshed counts.
        RefreshSendButton();
        if (chatHistory != null)
        {
            // Drops every entry whose timestamp is not on today's date, as IsSameDay decides.
            chatHistory.content_list.RemoveAll(a => !IsSameDay(a.chat_time));
            // Keeps only the newest 100 entries; with 130, RemoveRange(0, 30) drops the oldest 30.
            if (chatHistory.content_list.Count > 100)
            {
                chatHistory.content_list.RemoveRange(0, chatHistory.content_list.Count - 100);
            }
            GameData.ChatData.Save();
            // Every remaining entry gets a bubble below, so all of them count as shown.
            shownCount = chatHistory.content_list.Count;
            Debug.Log(shownCount + "..................");
            for (int j = 0; j < chatHistory.content_list.Count; j++)
            {
                // Type 0 entries are the player's own messages, with the player's avatar; any
                // other type is drawn as the role's bubble.
                if (chatHistory.content_list[j].type == 0)
                {
                    ChatTextRightItem a = (ChatTextRightItem)ObjectFactory.CreateObject("LG_AIchat", "item_chatText_right");
                    a.text_content.text = chatHistory.content_list[j].text_content;
                    GameHelper.SetSelfAvatar(a.btn_head.load_avatar, GameData.PlayerAvatarId.Value);
                    panel.list_.AddChild(a);
                }
                else
                {
                    ChatTextLeftItem a = (ChatTextLeftItem)ObjectFactory.CreateObject("LG_AIchat", "item_chatText_left");
                    a.text_content.text = chatHistory.content_list[j].text_content;
                    a.type.selectedIndex = this.roleIndex;
                    panel.list_.AddChild(a);
                }
            }
            // Scrolls only past three items; with 5 messages it scrolls to index 4.
            if (shownCount > 3)
            {
                panel.list_.ScrollToView(shownCount - 1);
            }
            ChatHelper.CheckReply();
        }
        else
        {

            // Without any history, ChatHelper.GetMessage is called for this role, and a reply
            // check follows after one second.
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
        // FromUnixTimeSeconds gives a zero-offset value, so both sides are compared as UTC
        // calendar days; for example, 23:30 and 00:10 the next day are different days.
        DateTime lastMsgTime = DateTimeOffset.FromUnixTimeSeconds(timestamp).DateTime;
        DateTime nowTime = DateTimeOffset.FromUnixTimeSeconds(GameHelper.GetNowTime()).DateTime;

        return lastMsgTime.Date == nowTime.Date; // 返回日期部分是否相等
    }
    /// <summary>
    /// Matches the history entry for the current role; RefreshMessages uses it as a predicate.
    /// </summary>
    private bool IsCurrentRole(ChatHistory a)
    {
        return a.role == PersonaCatalog.GetType(roleIndex);
    }
    /// <summary>
    /// 重新检查消息
    /// </summary>
    private void RefreshMessages(object a = null)
    {
        // Fetched again because ChatHelper may have appended entries. A history must exist for the
        // role here, because the next line reads it.
        chatHistory = GameData.ChatData.Value.FirstOrDefault(IsCurrentRole);
        // Does nothing unless the stored list has grown past what is shown.
        if (chatHistory.content_list.Count > this.shownCount)
        {
            // The placeholder sits at index shownCount, because OnSendClick counted the player
            // bubble before adding the placeholder. It is removed once no messages are pending for
            // this role.
            if (hasTypingItem && ChatHelper.unshow_message[roleIndex] <= 0)
            {
                panel.list_.RemoveChildAt(shownCount);
                hasTypingItem = false;
            }
            // Only type 1 entries get new bubbles, because OnSendClick already added the player's
            // own bubble.
            for (int i = this.shownCount; i < chatHistory.content_list.Count; i++)
            {
                if (chatHistory.content_list[i].type == 1)
                {
                    ChatTextLeftItem item = (ChatTextLeftItem)ObjectFactory.CreateObject("LG_AIchat", "item_chatText_left");
                    item.text_content.text = chatHistory.content_list[i].text_content;
                    item.type.selectedIndex = roleIndex;
                    // While messages are still pending and the placeholder is present, replies go
                    // just before it so it stays last.
                    if (ChatHelper.unshow_message[roleIndex] <= 0 || !hasTypingItem)
                    {
                        panel.list_.AddChild(item);
                    }
                    else
                    {
                        panel.list_.AddChildAt(item, panel.list_.numChildren - 1);
                    }

                }
            }
            // Marks all stored entries as shown, including the player's message that OnSendClick
            // counted.
            this.shownCount = chatHistory.content_list.Count;
            panel.list_.ScrollToView(shownCount - 1);
        }
    }
    /// <summary>
    /// 发送消息
    /// </summary>
    private void OnSendClick()
    {

        // Needs either a free or a paid message; otherwise the ChatNumberUI popup opens.
        if (GameData.ChatFreeNumber.Value > 0 || GameData.ChatNumber.Value > 0)
        {
            if (StringUtil.IsNullOrWhiteSpace(panel.input_message.text))
            {
                GameHelper.ShowTips("message_tips", true);
                return;
            }
            Debug.Log(panel.input_message.text.Length);
            // Exactly 200 characters is still accepted.
            if (panel.input_message.text.Length > 200)
            {
                GameHelper.ShowTips("character_limit", true);
                return;
            }
            // Free messages are used up before paid ones.
            if (GameData.ChatFreeNumber.Value > 0)
            {
                GameData.ChatFreeNumber.Value--;
            }
            else
            {
                GameData.ChatNumber.Value--;
            }
            RefreshSendButton();
            ChatHelper.SendMessage(roleIndex, panel.input_message.text);
            // Counts the player's bubble ahead of storing it, so shownCount matches content_list
            // once the entry is added below.
            shownCount++;
            // Two reply checks are scheduled, one after 4 seconds and one after 1 second below.
            DOVirtual.DelayedCall(4f, () =>
            {
                Debug.Log("重复一次");
                ChatHelper.CheckReply();

            });
            // Removes the previous placeholder, the last item, before adding a new pair.
            if (hasTypingItem)
            {
                panel.list_.RemoveChildAt(panel.list_.numItems - 1);
            }
            ChatTextRightItem item = (ChatTextRightItem)ObjectFactory.CreateObject("LG_AIchat", "item_chatText_right");
            item.text_content.text = panel.input_message.text;
            GameHelper.SetSelfAvatar(item.btn_head.load_avatar, GameData.PlayerAvatarId.Value);
            panel.list_.AddChild(item);
            // An empty role bubble with a looping transition serves as the typing placeholder
            // until a reply replaces it.
            ChatTextLeftItem right_item = (ChatTextLeftItem)ObjectFactory.CreateObject("LG_AIchat", "item_chatText_left");
            right_item.ShowTransition.Play(-1, 0f, null);
            right_item.type.selectedIndex = roleIndex;
            panel.list_.AddChild(right_item);
            hasTypingItem = true;
            // The first message to this role creates its history and registers it in ChatData.
            if (chatHistory == null)
            {
                chatHistory = new ChatHistory()
                {
                    role = PersonaCatalog.GetType(roleIndex),
                    content_list = new List<ChatContent>()
                };
                GameData.ChatData.Value.Add(chatHistory);
            }
            chatHistory.content_list.Add(new ChatContent()
            {
                type = 0,
                text_content = panel.input_message.text,
                chat_time = GameHelper.GetNowTime()
            });
            GameData.ChatData.Save();
            // Cleared only after the text has been used for the bubble and the stored entry.
            panel.input_message.text = "";
            this.panel.list_.ScrollToView(panel.list_.numItems - 1);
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
    /// <summary>
    /// RefreshMessages handles incoming replies, and RefreshSendButton and SetTopCurr keep the
    /// counts and gold display current.
    /// </summary>
    protected override void RegisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.LiveChange, RefreshMessages);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.AddChatNum, RefreshSendButton);

        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.Gold_refresh, SetTopCurr);
    }
    protected override void UnregisterListeners()
    {
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.LiveChange, RefreshMessages);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.AddChatNum, RefreshSendButton);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.Gold_refresh, SetTopCurr);
    }

    /// <summary>
    /// True while a typing placeholder bubble is in the list.
    /// </summary>
    private bool hasTypingItem;
    /// <summary>
    /// The title switches to "get_more" only when both counts are zero. The count label shows the
    /// free count through the Free_1 template, or else the paid count.
    /// </summary>
    private void RefreshSendButton(object a = null)
    {
        if (GameData.ChatFreeNumber.Value == 0 && GameData.ChatNumber.Value == 0)
        {
            panel.btn_send.title = Localization.GetContent("get_more");
        }
        else
        {
            panel.btn_send.title = Localization.GetContent("Send");
        }
        if (GameData.ChatFreeNumber.Value > 0)
        {
            panel.btn_send.text_remainNum.text = Localization.GetContentParams("Free_1", GameData.ChatFreeNumber.Value);
        }
        else
        {
            panel.btn_send.text_remainNum.text = GameData.ChatNumber.Value.ToString();
        }
    }
    /// <summary>
    /// Writes the coin total with thousands separators; 1234567 becomes "1,234,567" under an
    /// English culture.
    /// </summary>
    public void SetTopCurr(object a = null)
    {
        Debug.Log("刷新");
        (panel.btn_gold as GoldComponent).text_gold.text = string.Format("{0:N0}", GameData.Coin.Value);
    }
}
