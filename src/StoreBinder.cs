/// <summary>
/// Registers the four store classes under their item URLs. This must happen before any store
/// CreateInstance, whose casts depend on those types.
/// </summary>
public class StoreBinder
{
    public static void BindAll()
    {
        PackageRegistry.SetPackageItemExtension(BuyButton.URL, typeof(BuyButton));
        PackageRegistry.SetPackageItemExtension(BuyGoldItem.URL, typeof(BuyGoldItem));
        PackageRegistry.SetPackageItemExtension(BuyGoldPanel.URL, typeof(BuyGoldPanel));
        PackageRegistry.SetPackageItemExtension(WatchAdButton2.URL, typeof(WatchAdButton2));
    }
}
