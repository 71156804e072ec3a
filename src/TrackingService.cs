/*
 * Sends analytics in two ways. Login funnel steps go at most once each to "event/funnelLogin",
 * tagged with a trace ID that the bootstrap step sets. Counted events pass the key checks in
 * EventRegistry and PropertyRegistry before they are posted to "/event/incrN". While the user is
 * not authenticated, these events wait in a queue, and NoSentTrackProcessing posts them later at
 * one per second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PrivoVel.NetKit;
using UnityEngine;
using UnityEngine.Events;


public static class TrackingService
{
    /// <summary>
    /// This stays null until the bootstrap step runs, so funnel steps reported before it carry a
    /// null trace ID.
    /// </summary>
    private static string traceID;

    //登录漏斗事件已经发送的 map
    private static readonly Dictionary<string, bool> LoginFunnelSent = new();

    //未登录时发送的数据先缓存在队列里，登录后再补发，防止丢失
    private static readonly Queue<AnalyticsEvent> PendingTrackList = new Queue<AnalyticsEvent>();
    
    /// <summary>
    /// Every FunnelStep that TrackLoginFunnel should accept needs an entry here, because an
    /// unmapped step throws an exception.
    /// </summary>
    private static readonly  Dictionary<FunnelStep, string> LoginFunnelEventTypeMap = new Dictionary<FunnelStep, string>
    {
        { FunnelStep.Bootstrap, "bootstrap" },
        { FunnelStep.AfSend, "afSend" },
        { FunnelStep.AfRecv, "afRecv" },
        { FunnelStep.LoginSend, "loginSend" },
        { FunnelStep.LoginRecv, "loginRecv" },
        { FunnelStep.LoadBegin, "loadBegin" },
        { FunnelStep.LoadFinish, "loadFinish" },
        { FunnelStep.EnterButtonShow, "enterButtonShow" },
        { FunnelStep.EnterButtonClick, "enterButtonClick" },
        { FunnelStep.EnterHall, "enterHall" },
    };

    /// <summary>
    /// 发送登录漏斗的数据
    /// </summary>
    private static void FunnelEvent(string funnelName, string message)
    {
        // Only bootstrap resets the ID, to the current UTC tick count minus a fixed offset. Later
        // steps reuse it so the server can group one login attempt.
        if (funnelName == "bootstrap")
        {
            //记录开始链接的时间
            traceID = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L).ToString();
        }

        var trackData = new TraceReport
        {
            Uid = LoginKit.Instance.CurrentLoginResult?.Uid ?? -1,
            TraceID = traceID,
            DeviceID = DeviceIdentity.GetDeviceID("TestUser001"),
            PackName = ConfigAssets.GameConfigAsset.packageName,
            Version = Application.version,
            Channel = LoginKit.Instance.Channel,
            Type = funnelName,
            Payload = message,
        };
        NetKit.Instance.Post("event/funnelLogin", trackData, null, false, true, null);
    }

    //--------------事件相关-----------------

    public static void TrackLoginFunnel(FunnelStep loginFunnelEventType, string message = "")
    {
        if (!LoginFunnelEventTypeMap.TryGetValue(loginFunnelEventType, out var funnelName))
        {
            throw new ArgumentOutOfRangeException(nameof(loginFunnelEventType), loginFunnelEventType, null);
        }

        // Entries are only ever added with true, so any step already present has been sent and is
        // skipped. Add below therefore never meets a duplicate key.
        if (LoginFunnelSent.TryGetValue(funnelName, out var sent))
        {
            if (sent)
            {
                return;
            }
        }
        LoginFunnelSent.Add(funnelName, true);
        FunnelEvent(funnelName, message);
    }

    /// <summary>
    /// 发送一个事件
    /// </summary>
    /// <param name="event"></param>
    /// <param name="property"></param>
    public static void SendEvent(string @event, string property = "", int n = 1)
    {
        if (!EventRegistry.Contains(@event))
        {
            Log2.NetKit.Warning($"Not found event key: {@event}", true);
            return;
        }

        // Because property defaults to an empty string, a call without a property is rejected
        // unless that empty key passes PropertyRegistry.
        if (!PropertyRegistry.Contains(property))
        {
            Log2.NetKit.Warning($"Not found property key: {property}", true);
            return;
        }

        var data = new AnalyticsEvent()
        {
            Event = @event,
            Property = property,
            Count = n
        };
        Log2.NetKit.Info($"Sending track {data.Event} | {data.Property} | {data.Count}", true);
        PostEvent(data);
    }

    static void PostEvent(AnalyticsEvent trackData,
        UnityAction<bool, AnalyticsEvent> onFinished = null)
    {
        // A queued event loses its onFinished callback, which is never invoked for it.
        if (!LoginKit.Instance.IsAuthenticated)
        {
            PendingTrackList.Enqueue(trackData);
            return;
        }
        NetKit.Instance.Post<AnalyticsEvent>("/event/incrN", trackData,
            (resp) => onFinished?.Invoke(resp.IsSuccess, resp.Data),
            true,
            true,
            null);
    }

    /// <summary>
    /// This is meant to be run as a Unity coroutine after login. If the user is still not
    /// authenticated, PostEvent puts each dequeued event back, so the loop keeps cycling through
    /// them once a second.
    /// </summary>
    public static IEnumerator NoSentTrackProcessing()
    {
        while (PendingTrackList.Count > 0)
        {
            var td = PendingTrackList.Dequeue();
            PostEvent(td);
            //每秒发送一次，不然对方处理不了
            yield return new WaitForSeconds(1);
        }

        PendingTrackList.Clear();
    }
}
