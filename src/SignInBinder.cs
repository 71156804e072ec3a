/// <summary>
/// Registers the three sign-in classes under their item URLs. This must happen before
/// SignInPanel.CreateInstance, whose cast needs that type back.
/// </summary>
public class SignInBinder
{
    public static void BindAll()
    {
        PackageRegistry.SetPackageItemExtension(SignCollectButton.URL, typeof(SignCollectButton));
        PackageRegistry.SetPackageItemExtension(SignInPanel.URL, typeof(SignInPanel));
        PackageRegistry.SetPackageItemExtension(SignDayButton.URL, typeof(SignDayButton));
    }
}
