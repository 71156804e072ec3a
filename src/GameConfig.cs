using UnityEngine;

/// <summary>
/// Build settings read from Resources/GameConfig: the package name (also the config cipher key),
/// release or debug server, and whether module logs are printed (poc).
/// </summary>
public class GameConfig : ScriptableObject
{
    public string packageName;
    public bool IsRelease;
    public bool poc;
}
