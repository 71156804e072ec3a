// ReSharper disable once CheckNamespace
public class ExtensionBinder {
    /// <summary>
    /// Registers five URL-to-type pairs with PackageRegistry, each key read from the class's own
    /// URL constant, so a key always follows its class's constant.
    /// </summary>
    public static void BindAll() {
        PackageRegistry.SetPackageItemExtension(SpinButton.URL, typeof(SpinButton));
        PackageRegistry.SetPackageItemExtension(PrizeWheel.URL, typeof(PrizeWheel));
        PackageRegistry.SetPackageItemExtension(SpinTimesButton.URL, typeof(SpinTimesButton));
        PackageRegistry.SetPackageItemExtension(CoinAward.URL, typeof(CoinAward));
        PackageRegistry.SetPackageItemExtension(PrizeDisc.URL, typeof(PrizeDisc));
    }

    public ExtensionBinder() {
    }
}
