/// <summary>
/// Registers each tab-package class under its item URL. It has to run before any CreateInstance in
/// that package, because each of those casts needs the factory to return the registered type.
/// </summary>
public class BottomPanelBinder
{
    public static void BindAll()
    {
        PackageRegistry.SetPackageItemExtension(OptionsTabButton.URL, typeof(OptionsTabButton));
        PackageRegistry.SetPackageItemExtension(MainTabView.URL, typeof(MainTabView));
        PackageRegistry.SetPackageItemExtension(BottomPanel.URL, typeof(BottomPanel));
        PackageRegistry.SetPackageItemExtension(MainTabButton.URL, typeof(MainTabButton));
        PackageRegistry.SetPackageItemExtension(SignTabButton.URL, typeof(SignTabButton));
        PackageRegistry.SetPackageItemExtension(MailTabButton.URL, typeof(MailTabButton));
    }
}
