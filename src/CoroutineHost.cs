using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for code that is not a MonoBehaviour, on a hidden object made on first use.
/// </summary>
public static class CoroutineHost
{
    private class Runner : MonoBehaviour { }

    private static Runner runner;

    private static Runner Host
    {
        get
        {
            if (!runner)
            {
                GameObject go = new GameObject("[CoroutineHost]");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
            return runner;
        }
    }

    public static Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(routine);

    public static void StopCoroutine(Coroutine routine)
    {
        if (routine != null)
        {
            Host.StopCoroutine(routine);
        }
    }
}
