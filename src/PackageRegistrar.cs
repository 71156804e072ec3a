public class PackageRegistrar {
    /// <summary>
    /// Five calls, one per type, in the same order as in BindAll.
    /// </summary>
    public static void RegisterPassExtensions() { PackageRegistry.SetPackageItemExtension("vFuu4932YgYX7m6rzjAor2atn/HijL6s1ECm1LJzyzw=", typeof(PassListPanel)); PackageRegistry.SetPackageItemExtension("GY9T0M+oAfWl5vYCFqW7SmicjpQ9LvMvnAEOnFCNVKM=", typeof(PassView)); PackageRegistry.SetPackageItemExtension("IzKRP9xX376rqkv8lryVLoRcaxblNv7rmyM0zZlkpBc=", typeof(PassProgressBar)); PackageRegistry.SetPackageItemExtension("klLe5BR8bRG80OiT4/eZ4GvgF/MiPb7sM6WjuSMSJUY=", typeof(PassSlotItem)); PackageRegistry.SetPackageItemExtension("BTNpQ92xGgjvWloVTWsIpIlUYrhMsfVVlPKwbti07qo=", typeof(PassAwardItem)); }
    /// <summary>
    /// The PassView URL here equals PassView.URL. PassView casts children 2 and 8 to
    /// PassProgressBar and PassListPanel, so those mappings need to be in place when it is built.
    /// </summary>
    public static void BindAll() { PackageRegistry.SetPackageItemExtension("ui://wyu9msxw9aez28", typeof(PassListPanel)); PackageRegistry.SetPackageItemExtension("ui://wyu9msxws27h0", typeof(PassView)); PackageRegistry.SetPackageItemExtension("ui://wyu9msxws27hx", typeof(PassProgressBar)); PackageRegistry.SetPackageItemExtension("ui://wyu9msxws27hy", typeof(PassSlotItem)); PackageRegistry.SetPackageItemExtension("ui://wyu9msxws27hz", typeof(PassAwardItem)); }
    /// <summary>
    /// Same five types with yet another set of keys.
    /// </summary>
    public static void RegisterAltExtensions() { PackageRegistry.SetPackageItemExtension("HF7YJo7NJHHMR4LuHuhjuKzWN9iBwojLBIT1eaF6xmo=", typeof(PassListPanel)); PackageRegistry.SetPackageItemExtension("IcIPTew/iUJgV95zzKy65mAK75p7VSRZ1QwhCtiq0FI=", typeof(PassView)); PackageRegistry.SetPackageItemExtension("gBfNW9gVy2xM9Xcp5BT+WMoOGJeLLO/LnrV33x5/arY=", typeof(PassProgressBar)); PackageRegistry.SetPackageItemExtension("hovztN5eDUs+gk2F3fp1wA7JP8mSOcZTKAK9I53sTsw=", typeof(PassSlotItem)); PackageRegistry.SetPackageItemExtension("isGjWCBKemsBzVkI3mnto0C20VU/oCNNxZ+M3KDqrVE=", typeof(PassAwardItem)); }
    /// <summary>
    /// Another set of five keys for the same types; it does not overlap with the keys of
    /// RegisterPackExtensions in PackRegistrar.
    /// </summary>
    public static void RegisterPackExtensions() { PackageRegistry.SetPackageItemExtension("oY6vjVUCusUPBMfjqJ7Inf8vz7Bs+lQ9FK/rAKwwOmw=", typeof(PassListPanel)); PackageRegistry.SetPackageItemExtension("sGqr3VgWNFGn8z2sLXLrU+fQ2IUf+j6nOXF4phe5Gd4=", typeof(PassView)); PackageRegistry.SetPackageItemExtension("yVsyPvPrROj7fQh5vKcPosOYGdtYtUy2KwSj556NOu4=", typeof(PassProgressBar)); PackageRegistry.SetPackageItemExtension("2V/i0j+tYPuL74mh8cXrkmHV4n+fPoYUDnwS70hdSm0=", typeof(PassSlotItem)); PackageRegistry.SetPackageItemExtension("QxmfXcQ9YxU4HU9oK6vEZRgQhcmqu06b2M7Dwptxsi4=", typeof(PassAwardItem)); }
}
