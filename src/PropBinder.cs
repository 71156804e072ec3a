/// <summary>
/// Registers the three prop types with PackageRegistry by their URL constants, which lets the
/// GoldBuyButton casts in the two panels succeed.
/// </summary>
public class PropBinder
{
    public static void BindAll()
    {
        PackageRegistry.SetPackageItemExtension(PropChoosePopup.URL, typeof(PropChoosePopup));
        PackageRegistry.SetPackageItemExtension(GoldBuyButton.URL, typeof(GoldBuyButton));
        PackageRegistry.SetPackageItemExtension(PropPanel.URL, typeof(PropPanel));
    }
}
