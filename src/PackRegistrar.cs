public class PackRegistrar {
    public static void RegisterPackExtensionsB() { PackageRegistry.SetPackageItemExtension("1qMfMpiJ5McLeehOQR/cWK0iImGpyAkV8jP4PCkSpF8=", typeof(PayView)); PackageRegistry.SetPackageItemExtension("WqBkNTSklYZdlTgm3L9kR4N8dlQ4K2IOmglAZJCnnvg=", typeof(AdComingView)); PackageRegistry.SetPackageItemExtension("1In0obunIwiMmwQTj+I5Ms+wuKycTyYuPVWaKmQw9rY=", typeof(PicView)); }
    /// <summary>
    /// PayView casts child 3 to PicView, so the PicView mapping here is what lets that cast
    /// succeed.
    /// </summary>
    public static void BindAll() { PackageRegistry.SetPackageItemExtension("ui://5gv9hkgsd3a91", typeof(PayView)); PackageRegistry.SetPackageItemExtension("ui://5gv9hkgsrnhkl", typeof(AdComingView)); PackageRegistry.SetPackageItemExtension("ui://5gv9hkgsvkof1b", typeof(PicView)); }
}
