// An event dispatcher for messages that must be handled on the main thread; the game has only the
// main thread, so it dispatches at once like the others.
public abstract class BaseMainThreadDispatcher<TSelf, TKey, TParam> : EventDispatcher<TSelf, TKey, TParam> where TSelf : class, new() where TParam : class
{
}
