/*
 * Loads the AnimationCurveData asset through AssetLoader on the first read of Instance, caches it,
 * and exposes LuckySpinAniCurve.
 */
using UnityEngine;

public sealed class AnimationCurveData : ScriptableObject
{
    private static AnimationCurveData instance;
    public static AnimationCurveData Instance
    {
        get
        {
            if (instance == null)
            {
                // Runs again whenever the cached reference compares equal to null under Unity's
                // rules, such as after the asset is destroyed.
                instance = SingletonBase<AssetLoader>.Instance.LoadAsset<AnimationCurveData>("Data.ScriptableObjectData", "AnimationCurveData", true);
            }
            return instance;
        }
    }
    public AnimationCurve LuckySpinAniCurve;
}
