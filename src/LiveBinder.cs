/// <summary>
/// Maps the five LG_live component URLs to their classes so the factory creates them. It has to run
/// before LiveDetailWindow casts its children to AdClaimButton and UnlockDownloadButton.
/// </summary>
public class LiveBinder {
    public LiveBinder() {
    }
    public static void BindAll() {
        PackageRegistry.SetPackageItemExtension("ui://ttzukgl9cv0e0", typeof(LiveListWindow));
        PackageRegistry.SetPackageItemExtension("ui://ttzukgl9cv0e3", typeof(LiveItem));
        PackageRegistry.SetPackageItemExtension("ui://ttzukgl9cv0e7", typeof(LiveDetailWindow));
        PackageRegistry.SetPackageItemExtension("ui://ttzukgl9lk0x1d", typeof(AdClaimButton));
        PackageRegistry.SetPackageItemExtension("ui://ttzukgl9lk0x1i", typeof(UnlockDownloadButton));
    }
}
