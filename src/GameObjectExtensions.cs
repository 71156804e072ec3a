using UnityEngine;

public static class GameObjectExtensions
{
    public static void SetParent(this GameObject gameObject, GameObject parentGo, bool worldPositionStays = false)
    {
        if (parentGo)
        {
            gameObject.transform.SetParent(parentGo.transform, worldPositionStays);
        }
    }

    public static void SetLayer(this GameObject gameObject, string layerName)
    {
        Transform[] children = gameObject.transform.GetComponentsInChildren<Transform>();
        foreach (Transform t in children)
        {
            t.gameObject.layer = LayerMask.NameToLayer(layerName);
        }
    }
}
