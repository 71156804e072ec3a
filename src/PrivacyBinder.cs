/// <summary>
/// Registers PrivacyDialog and TextDialog with PackageRegistry under their URL constants.
/// </summary>
public class PrivacyBinder
{
    public static void BindAll()
    {
        PackageRegistry.SetPackageItemExtension(PrivacyDialog.URL, typeof(PrivacyDialog));
        PackageRegistry.SetPackageItemExtension(TextDialog.URL, typeof(TextDialog));
    }
}
