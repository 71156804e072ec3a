/*
 * Holds page entries in one process-wide dictionary keyed by string, shared by every caller of the
 * static class. Many methods are interchangeable: the state readers all go through GetData and
 * fall back to LoadState.None, the finders return the stored entry or null, and the Try and add
 * methods wrap TryGetValue and TryAdd. Nothing here removes or replaces an entry, so the first
 * PageData registered for a key stays.
 */
using System.Collections.Generic;

public static class PageCache
{
    /// <summary>
    /// A null key makes the dictionary throw ArgumentNullException in every method below, including
    /// the lookups.
    /// </summary>
    private static readonly Dictionary<string, PageData> IndependentVariableCache = new Dictionary<string, PageData>();

    public static LoadState GetPageState(string key)
    {
        // A key registered with a null PageData reads the same as a missing key here: both give
        // LoadState.None.
        PageData data = GetData(key);
        if (data != null)
            return data.State;
        return LoadState.None;
    }

    public static PageData FindPage(string key)
    {
        return IndependentVariableCache.GetValueOrDefault(key);
    }

    public static bool TryGetPage(string key, out PageData data)
    {
        // Returns true for a key that was registered with null data, with data then set to null,
        // so a true result alone does not mean an entry can be used.
        return IndependentVariableCache.TryGetValue(key, out data);
    }

    public static LoadState GetState(string key)
    {
        PageData data = GetData(key);
        if (data != null)
            return data.State;
        return LoadState.None;
    }

    public static PageData LookupPage(string key)
    {
        return IndependentVariableCache.GetValueOrDefault(key);
    }

    public static LoadState ReadPageState(string key)
    {
        PageData data = GetData(key);
        if (data != null)
            return data.State;
        return LoadState.None;
    }

    public static bool RegisterPage(string key, PageData data)
    {
        // TryAdd returns false and keeps the existing entry when the key is already present, so
        // registering the same key twice leaves the first PageData in place.
        return IndependentVariableCache.TryAdd(key, data);
    }

    public static bool TryGetValue(string key, out PageData data)
    {
        return IndependentVariableCache.TryGetValue(key, out data);
    }

    public static LoadState QueryPageState(string key)
    {
        PageData data = GetData(key);
        if (data != null)
            return data.State;
        return LoadState.None;
    }

    public static bool TryLookupPage(string key, out PageData data)
    {
        return IndependentVariableCache.TryGetValue(key, out data);
    }

    public static LoadState ResolvePageState(string key)
    {
        PageData data = GetData(key);
        if (data != null)
            return data.State;
        return LoadState.None;
    }

    public static bool AddPage(string key, PageData data)
    {
        return IndependentVariableCache.TryAdd(key, data);
    }

    public static bool TryAdd(string key, PageData data)
    {
        return IndependentVariableCache.TryAdd(key, data);
    }

    public static PageData FindPageEntry(string key)
    {
        return IndependentVariableCache.GetValueOrDefault(key);
    }

    public static PageData GetData(string key)
    {
        return IndependentVariableCache.GetValueOrDefault(key);
    }
}
