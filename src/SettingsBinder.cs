/// <summary>
/// Registers twelve types with PackageRegistry, mapping each resource address to the class that is
/// built for it.
/// </summary>
public class SettingsBinder
{
    public static void BindAll()
    {
        PackageRegistry.SetPackageItemExtension(LanguageDialog.URL, typeof(LanguageDialog));
        // Some types are registered by a literal address instead of a URL constant, so each string
        // must match its item's address exactly for the mapping to apply.
        PackageRegistry.SetPackageItemExtension("ui://8rcjs2uce4zue3e", typeof(LanguageButton));
        // ArrowSettingsPanel casts its children to SettingSubMenuButton, SettingMenuButton,
        // ToggleButton and NameEditField, so these registrations must be in place before it is
        // created.
        PackageRegistry.SetPackageItemExtension(ArrowSettingsPanel.URL, typeof(ArrowSettingsPanel));
        PackageRegistry.SetPackageItemExtension("ui://8rcjs2ucm39de43", typeof(SettingSubMenuButton));
        PackageRegistry.SetPackageItemExtension(ToggleButton.URL, typeof(ToggleButton));
        PackageRegistry.SetPackageItemExtension(SettingsWindow.URL, typeof(SettingsWindow));
        PackageRegistry.SetPackageItemExtension("ui://8rcjs2ucsebx11", typeof(SoundToggleButton));
        PackageRegistry.SetPackageItemExtension("ui://8rcjs2ucsebx13", typeof(SettingMenuButton));
        PackageRegistry.SetPackageItemExtension(PersonDialog.URL, typeof(PersonDialog));
        PackageRegistry.SetPackageItemExtension(NameEditField.URL, typeof(NameEditField));
        PackageRegistry.SetPackageItemExtension("ui://8rcjs2ucsebxj", typeof(HeadSettingButton));
        PackageRegistry.SetPackageItemExtension("ui://8rcjs2ucwgo421", typeof(MusicToggleButton));
    }
}
