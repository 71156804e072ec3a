using UnityEngine;

/// <summary>
/// These are static mutable fields, so any change is seen by all code that reads them.
/// </summary>
public static class UiAnimSettings
{
    public static bool IsEnableOpenUIAnim = true;
    public static bool IsEnableCloseUIAnim = true;
    public static Vector2 OpenUIAnimEffectScale = new Vector2(0.8f, 0.8f);
    public static float OpenUIAnimEffectTime = 0.3f;
    public static float ClickDownAnimEffectScale = 0.9f;
}
