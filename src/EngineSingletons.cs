using UnityEngine;

/// <summary>
/// The scene roots of the singletons: SingletonUnity objects go under EngineSingletonGo, in the
/// named holders ([MonoManager], [Dispatcher], [Loader]) it creates.
/// </summary>
public static class EngineSingletons
{
    public static GameObject EngineSingletonGo;
    public static GameObject MonoManagerGo;
    public static GameObject DispatcherGo;
    public static GameObject LoaderGo;
}

public static class ObjectDestroyer
{
    public static void Destroy(GameObject go)
    {
        if (go)
        {
            Object.Destroy(go);
        }
    }
}
