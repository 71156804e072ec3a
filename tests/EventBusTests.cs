using System.Collections.Generic;
using Xunit;

// The game's screens and modules talk over EventDispatcher (GartaZa/cirr.cs).
public class EventBusTests
{
    private static readonly uint Msg = 990001;

    [Fact]
    public void ListenerIsCalledOnDispatchAndNotOnceRemoved()
    {
        var got = new List<object>();
        System.Action<object> listener = p => got.Add(p);
        GameEventGroup.Instance.AddListener(Msg, listener);
        GameEventGroup.Instance.Dispatch(Msg, "a");
        GameEventGroup.Instance.RemoveListener(Msg, listener);
        GameEventGroup.Instance.Dispatch(Msg, "b");
        Assert.Equal(new object[] { "a" }, got);
    }

    [Fact]
    public void OnceListenerRunsOnlyOnceAndAFailingListenerDoesNotStopTheOthers()
    {
        int once = 0, after = 0;
        GameEventGroup.Instance.AddOnceListener(Msg + 1, _ => once++);
        GameEventGroup.Instance.Dispatch(Msg + 1);
        GameEventGroup.Instance.Dispatch(Msg + 1);
        Assert.Equal(1, once);

        System.Action<object> bad = _ => throw new System.InvalidOperationException("boom");
        System.Action<object> good = _ => after++;
        GameEventGroup.Instance.AddListener(Msg + 2, bad);
        GameEventGroup.Instance.AddListener(Msg + 2, good);
        GameEventGroup.Instance.Dispatch(Msg + 2);
        Assert.Equal(1, after);
        GameEventGroup.Instance.RemoveListener(Msg + 2, bad);
        GameEventGroup.Instance.RemoveListener(Msg + 2, good);
    }
}
