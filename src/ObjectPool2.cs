using System.Collections.Generic;

/// <summary>
/// A pool of reusable plain objects.
/// </summary>
public class ObjectPool2<T> where T : new()
{
    private readonly Stack<T> items = new Stack<T>();

    public T Get() => items.Count > 0 ? items.Pop() : new T();

    public void Release(T item) => items.Push(item);
}

/// <summary>
/// Shared pool of lists; a released list comes back empty.
/// </summary>
public static class ListPool<T>
{
    private static readonly Stack<List<T>> lists = new Stack<List<T>>();

    public static List<T> Get() => lists.Count > 0 ? lists.Pop() : new List<T>();

    public static void Release(List<T> list)
    {
        list.Clear();
        lists.Push(list);
    }
}
