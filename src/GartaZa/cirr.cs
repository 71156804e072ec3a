using System;
using System.Collections.Generic;

public abstract class EventDispatcher<TSelf, TKey, TParam> : System.IDisposable where TSelf : class, new() where TParam : class
{
    /// <summary>
    ///     构造 Dispatcher 的时候可以构造派生类型
    /// </summary>
    static TSelf instance;

    public static TSelf Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TSelf();
            }

            return instance;
        }
    }

    private Dictionary<TKey, List<Action<TParam>>> dict_listeners = new Dictionary<TKey, List<Action<TParam>>>();
    private Dictionary<TKey, List<Action<TParam>>> dict_listeners_permanence = new Dictionary<TKey, List<Action<TParam>>>();
    private Dictionary<TKey, List<Action<TParam>>> dict_listeners_temp = new Dictionary<TKey, List<Action<TParam>>>();
    private Dictionary<TKey, List<Action<TParam>>> dict_listeners_once = new Dictionary<TKey, List<Action<TParam>>>();

    /// <summary>
    ///     增加一个常驻监听
    /// </summary>
    /// <param name="msgId"></param>
    /// <param name="listener"></param>
    public void AddListener(TKey msgId, Action<TParam> listener)
    {
        List<Action<TParam>> dic_msg_actions;
        if (dict_listeners_permanence.TryGetValue(msgId, out dic_msg_actions))
        {
            dic_msg_actions.Add(listener);
            return;
        }

        var list_act = ListPool<Action<TParam>>.Get();
        list_act.Add(listener);
        dict_listeners_permanence.Add(msgId, list_act);
    }

    /// <summary>
    ///     添加一次性监听
    /// </summary>
    /// <param name="msgId"></param>
    /// <param name="listener"></param>
    public void AddOnceListener(TKey msgId, Action<TParam> listener)
    {
        List<Action<TParam>> dic_msg_actions;
        if (dict_listeners_once.TryGetValue(msgId, out dic_msg_actions))
        {
            dic_msg_actions.Add(listener);
            return;
        }

        var list_act = ListPool<Action<TParam>>.Get();
        list_act.Add(listener);
        dict_listeners_once.Add(msgId, list_act);
    }

    /// <summary>
    ///     移除常驻监听
    /// </summary>
    /// <param name="msgId"></param>
    /// <param name="listener"></param>
    public void RemoveListener(TKey msgId, Action<TParam> listener)
    {
        List<Action<TParam>> dic_msg_actions;
        if (dict_listeners_permanence.TryGetValue(msgId, out dic_msg_actions))
        {
            if (dic_msg_actions.Contains(listener))
            {
                dic_msg_actions.Remove(listener);
                if (dic_msg_actions.Count == 0)
                {
                    ListPool<Action<TParam>>.Release(dic_msg_actions);
                    dict_listeners_permanence.Remove(msgId);
                }
            }
        }
    }

    public void Dispatch(TKey msgId, TParam param = null)
    {
        Excute(dict_listeners, msgId, param);
        Excute(dict_listeners_permanence, msgId, param);
        Excute(dict_listeners_temp, msgId, param);
        Excute(dict_listeners_once, msgId, param);

        if (dict_listeners_once.ContainsKey(msgId))
        {
            ListPool<Action<TParam>>.Release(dict_listeners_once[msgId]);
            dict_listeners_once.Remove(msgId);
        }
    }


    private void Excute(Dictionary<TKey, List<Action<TParam>>> list, TKey msgId, TParam param)
    {
        if (!list.ContainsKey(msgId))
        {
            return;
        }

        List<Action<TParam>> actions = list[msgId];
        int num = actions.Count;
        if (num == 1)
        {
            actions[0].Invoke(param);
            return;
        }

        var tempList = ListPool<Action<TParam>>.Get();
        tempList.AddRange(actions);

        for (int i = 0; i < num; i++)
        {
            try
            {
                tempList[i].Invoke(param);
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogError(ex);
            }
        }

        ListPool<Action<TParam>>.Release(tempList);
    }

    public void Dispose()
    {
        instance = null;
        dict_listeners.Clear();
        dict_listeners_permanence.Clear();
        dict_listeners_temp.Clear();
        dict_listeners_once.Clear();

        dict_listeners = null;
        dict_listeners_permanence = null;
        dict_listeners_temp = null;
        dict_listeners_once = null;
    }
}

public class AppEventGroup : EventDispatcher<AppEventGroup, uint, object> { }

public class AdEventGroup : EventDispatcher<AdEventGroup, uint, object> { }

public class StringEventHub : EventDispatcher<StringEventHub, string, object> { }

public class GameEventGroup : EventDispatcher<GameEventGroup, uint, object> { }

namespace GartaZa
{
    /// <summary>
    /// 主线程调度
    /// </summary>
    public class MainThreadDispatcher : BaseMainThreadDispatcher<MainThreadDispatcher, uint, object> { }
}

public class SideEventHub : EventDispatcher<SideEventHub, uint, object> { }

public class ExtraEventHub : EventDispatcher<ExtraEventHub, uint, object> { }

public class PrefEventGroup<PDT> : EventDispatcher<PrefEventGroup<PDT>, string, EventArg<PDT>>
{
    public EventArg<PDT> changeValue;

    public PrefEventGroup()
    {
        changeValue = new EventArg<PDT>();
    }
}

/// <summary>
/// UI消息
/// </summary>
public class UIEventType : EventDispatcher<UIEventType, uint, object> { }
