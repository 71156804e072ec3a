/*
 * Sends player messages and start or reset requests for one of five chat personas, and polls the
 * server for persona replies that it stores in saved chat history. An int persona index is turned
 * into role and style strings by PersonaCatalog, and the static lists unshow_message and
 * chat_red_list use the same 0–4 index. CheckReply runs at most one poll loop at a time; that loop
 * appends each reply entry to the matching ChatHistory after a staggered delay, flags the persona,
 * saves and dispatches refresh events. Polling goes on while any returned batch reports "pending".
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Newtonsoft.Json;
using GartaZa;
using PrivoVel.NetKit;
using UnityEngine;

public class ChatHelper : MonoBehaviour
{

    /// <summary>
    /// Handle of the running poll loop, kept so CheckReply can stop it before starting another; the
    /// loop sets it back to null when it ends by itself.
    /// </summary>
    static Coroutine s_CheckReplyRoutine;
    /// <summary>
    /// Per persona index, count of reply entries that have been received but not yet appended: it
    /// goes up when an append is scheduled and down when the append runs.
    /// </summary>
    public static List<int> unshow_message = new List<int> { 0, 0, 0, 0, 0 };
    /// <summary>
    /// Per persona index, set true whenever a reply is appended; nothing in this class sets it back
    /// to false.
    /// </summary>
    public static List<bool> chat_red_list = new List<bool> { false, false, false, false, false };
    /// <summary>
    /// The response is only logged; the sent text is not added to ChatData here.
    /// </summary>
    public static void SendMessage(int type, string text)
    {
        AiChatMessage send_Info = new AiChatMessage
        {
            content = text,
            role = PersonaCatalog.GetType(type),
            style = PersonaCatalog.GetStyle(type)
        };
        NetKit.Instance.Post<object>("chat/sendAiMsg", send_Info, (obj) =>
        {
            if (obj.IsSuccess)
            {
                Debug.Log(JsonConvert.SerializeObject(obj.Data));
            }
        }, true);
    }

    /// <summary>
    /// Same request shape as SendMessage without content, posted to chat/initiateAi.
    /// </summary>
    public static void GetMessage(int type)
    {
        AiInitiateRequest send_Info = new AiInitiateRequest
        {
            role = PersonaCatalog.GetType(type),
            style = PersonaCatalog.GetStyle(type)
        };
        NetKit.Instance.Post<object>("chat/initiateAi", send_Info, (obj) =>
        {
            if (obj.IsSuccess)
            {
                Debug.Log(JsonConvert.SerializeObject(obj.Data));
            }
        }, true);
    }

    public static void ResetMessage(int type)
    {
        // Only role is filled in, so style is serialized as null.
        AiInitiateRequest send_Info = new AiInitiateRequest { role = PersonaCatalog.GetType(type) };
        NetKit.Instance.Post<object>("chat/resetAiChat", send_Info, (obj) =>
        {
            if (obj.IsSuccess)
            {
                Debug.Log(JsonConvert.SerializeObject(obj.Data));
            }
        }, true);
    }

    /// <summary>
    /// Ensures history exists before the poll callback searches it, then polls now: a loop still
    /// waiting would stop on its earlier answer without asking again, so it is started over.
    /// </summary>
    public static void CheckReply()
    {
        if (GameData.ChatData.Value == null)
        {
            GameData.ChatData.Value = new List<ChatHistory>();
        }
        if (s_CheckReplyRoutine != null)
        {
            CoroutineHost.StopCoroutine(s_CheckReplyRoutine);
        }

        s_CheckReplyRoutine = CoroutineHost.StartCoroutine(ChatReplyCheckCoroutine());
    }

    static IEnumerator ChatReplyCheckCoroutine()
    {
        while (true)
        {
            var shouldStop = true; ;
            NetKit.Instance.Post<List<ReplyBatch>>("chat/checkAiReply", null, (obj) =>
            {
                if (obj.IsSuccess)
                {
                    Debug.Log(JsonConvert.SerializeObject(obj.Data));
                    // Each batch carries one role and its entries; a request that fails leaves
                    // shouldStop true, so the loop ends after this wait.
                    for (int i = 0; i < obj.Data.Count; i++)
                    {
                        if (obj.Data[i].Entries.Count > 0)
                        {
                            for (int j = 0; j < obj.Data[i].Entries.Count; j++)
                            {
                                // The delay in seconds is 2 × j, so three entries appear at 0, 2
                                // and 4 seconds. Content and role are copied into per-iteration
                                // locals because the delayed closure runs later, when i and j hold
                                // their final values.
                                int delay = j;
                                string content = obj.Data[i].Entries[j].content;
                                string role = obj.Data[i].Role;

                                // Found by exact role string and created on the first reply, so
                                // the closure always appends to a list that is stored in ChatData.
                                var item = GameData.ChatData.Value.FirstOrDefault(p => p.role == role);
                                if (item == null)
                                {
                                    item = new ChatHistory()
                                    {
                                        role = role,
                                        content_list = new List<ChatContent>()
                                    };
                                    GameData.ChatData.Value.Add(item);
                                }
                                // GetIndex returns 0 for an unrecognized role, so such replies are
                                // counted under index 0.
                                unshow_message[PersonaCatalog.GetIndex(role)]++;
                                DOVirtual.DelayedCall(delay * 2, () =>
                                {
                                    item.content_list.Add(new ChatContent()
                                    {
                                        type = 1,
                                        text_content = content,
                                        chat_time = GameHelper.GetNowTime(false)
                                    });
                                    chat_red_list[PersonaCatalog.GetIndex(role)] = true;
                                    unshow_message[PersonaCatalog.GetIndex(role)]--;
                                    GameData.ChatData.Save();
                                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.RefreshRedDot, null);
                                    EventDispatcher<GameEventGroup, uint, object>.Instance.Dispatch(GameMessageIds.LiveChange, null);
                                });

                            }
                        }
                        // A single pending batch keeps the loop running, even if other batches are
                        // done.
                        if (obj.Data[i].status == "pending")
                        {
                            shouldStop = false;
                        }
                    }
                    // Saves right away, before the delayed entries have been appended; each
                    // delayed append saves again once it has run.
                    GameData.ChatData.Save();
                }
            }, true);
            // Polls every 3 seconds while ChatUI is open and every 10 seconds otherwise.
            if (GartaZa.SingletonUnity<UIManager>.Instance.IsExistUI("ChatUI"))
            {
                yield return new WaitForSeconds(3f);
            }
            else
            {
                yield return new WaitForSeconds(10f);
            }
            // Read after the wait, so it shows whatever the callback has set by that time.
            if (shouldStop)
            {
                Debug.Log("检测到 status 为 done，停止轮询");
                s_CheckReplyRoutine = null;
                yield break;
            }

        }
    }

    /// <summary>
    /// With a non-negative index it returns that persona's flag; an index of 5 or more throws. Any
    /// negative index returns true if any persona is flagged.
    /// </summary>
    public static bool GetChatRed(int index = -1)
    {
        if (index >= 0)
        {
            return chat_red_list[index];
        }
        for (int i = 0; i < chat_red_list.Count; i++)
        {
            if (chat_red_list[i])
            {
                return true;
            }
        }
        return false;
    }
}

public class ChatHistory
{
    [JsonProperty("role")]
    public string role;
    [JsonProperty("content_list")]
    public List<ChatContent> content_list;

}

public class ChatContent
{
    [JsonProperty("type")]
    public int type;
    [JsonProperty("text_content")]
    public string text_content;
    [JsonProperty("chat_time")]
    public long chat_time;
}
public class ReplyBatch
{
    [JsonProperty("role")]
    public string Role { get; set; }
    [JsonProperty("list")]
    public List<ReplyEntry> Entries { get; set; }
    [JsonProperty("status")]
    public string status { get; set; }

}


public class ReplyEntry
{
    [JsonProperty("type")]
    public int Type { get; set; }
    [JsonProperty("content")]
    public string content { get; set; }
}
