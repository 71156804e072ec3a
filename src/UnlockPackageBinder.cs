public class UnlockPackageBinder
{
    public UnlockPackageBinder()
    {
    }

    /// <summary>
    /// Call this before creating any "LG_Unlock" view. SubUnlockView depends on UnlockSubButton
    /// being registered here.
    /// </summary>
    public static void BindAll()
    {
        PackageRegistry.SetPackageItemExtension("ui://876wwqikcv0e0", typeof(ChatUnlockView));
        PackageRegistry.SetPackageItemExtension("ui://876wwqikd3y01h", typeof(ImageMaskView));
        PackageRegistry.SetPackageItemExtension("ui://876wwqiki5pm0", typeof(AlbumLockView));
        PackageRegistry.SetPackageItemExtension("ui://876wwqiki5pmb", typeof(LiveUnlockView));
        PackageRegistry.SetPackageItemExtension("ui://876wwqiki5pmc", typeof(SubUnlockView));
        // This URL matches UnlockSubButton.URL.
        PackageRegistry.SetPackageItemExtension("ui://876wwqiki5pmd", typeof(UnlockSubButton));
        PackageRegistry.SetPackageItemExtension("ui://876wwqikupj11j", typeof(UnlockView));
    }
}
