/// <summary>
/// Registers the chat and button resources of one package by literal address, so each address must
/// match the one shown for that item in the package.
/// </summary>
public class GameResultBinder
{

	/// <summary>
	/// Call this before any of these items is created, or they are built as plain components and
	/// the casts to these classes fail.
	/// </summary>
	public static void BindAll()
	{
        // A duplicate address replaces the earlier registration, so each address should appear
        // only once here.
        PackageRegistry.SetPackageItemExtension("ui://tksc66j210evn2o", typeof(WatchAdButton));
		PackageRegistry.SetPackageItemExtension("ui://tksc66j210evn2q", typeof(TopHeadButton));
		PackageRegistry.SetPackageItemExtension("ui://tksc66j2cv0e6", typeof(ChatChoosePanel));
		PackageRegistry.SetPackageItemExtension("ui://tksc66j2cv0e7", typeof(ChooseItemButton));
		PackageRegistry.SetPackageItemExtension("ui://tksc66j2cv0ea", typeof(ChatPanel));
		PackageRegistry.SetPackageItemExtension("ui://tksc66j2cv0eb", typeof(ChatTextLeftItem));
		PackageRegistry.SetPackageItemExtension("ui://tksc66j2cv0ee", typeof(ChatImageItem));
		PackageRegistry.SetPackageItemExtension("ui://tksc66j2cv0eg", typeof(ChatTextRightItem));
		PackageRegistry.SetPackageItemExtension("ui://tksc66j2cv0eh", typeof(SendButton));
		PackageRegistry.SetPackageItemExtension("ui://tksc66j2ljeg29", typeof(ChatAvatarButton));
		PackageRegistry.SetPackageItemExtension("ui://tksc66j2ljeg2b", typeof(ChatNumberPanel));
	}
}
