/// <summary>
/// Five disposal modes valued 0 to 4; Destroy is 0 and therefore the default.
/// </summary>
public enum TextureDestroyMode
{
    Destroy = 0,
    Unload = 1,
    None = 2,
    ReleaseTemp = 3,
    Custom = 4,
}
