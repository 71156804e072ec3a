
/// <summary>
/// Carries the two strings that SecretDetailPanel hands to the image loader.
/// </summary>
public class SecretAlbumInfo
{
    public string Name;
    public string Name1;
}
