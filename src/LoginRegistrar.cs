/// <summary>
/// Maps three login package item URLs to their classes, each URL equal to the URL constant of
/// PrivacyView, LoginPage or StartButton.
/// </summary>
public class LoginRegistrar {
    public static void BindAll() { PackageRegistry.SetPackageItemExtension("ui://8u2p5uv6opwg8", typeof(PrivacyView)); PackageRegistry.SetPackageItemExtension("ui://8u2p5uv6sebx6", typeof(LoginPage)); PackageRegistry.SetPackageItemExtension("ui://8u2p5uv6sebx7", typeof(StartButton)); }
}
