public class NetIdleRegistrar {
    public static void RegisterNetIdleExtensionsA() { PackageRegistry.SetPackageItemExtension("kqwxheuevTFLR7iY5qt1BK9lIXgYy10eprrcf728flc=", typeof(LoadingView2)); PackageRegistry.SetPackageItemExtension("dwjFq051Ix2etg20De6SvPuV5zJBw2XGTxLfMcE9c44=", typeof(NetIdleView)); }
    public static void RegisterNetIdleExtensionsB() { PackageRegistry.SetPackageItemExtension("GMNjZTHpbyvboORWfms2na657+/RuS60N5Pf/zSBaRA=", typeof(LoadingView2)); PackageRegistry.SetPackageItemExtension("cBIsGFqhet5wGrMaABiwMHaWI/jEBA5elK8tngpw9lo=", typeof(NetIdleView)); }
    public static void RegisterNetIdleExtensionsC() { PackageRegistry.SetPackageItemExtension("0+VrPx5CDD4QfrYGFLMe4q6Jnl5xTGwDzYSrdNzUACM=", typeof(LoadingView2)); PackageRegistry.SetPackageItemExtension("WeMtM0TxV1MWubOGWFh/+w67W+dY+8WGeGhxmpeYYjs=", typeof(NetIdleView)); }
    public static void RegisterNetIdleExtensionsD() { PackageRegistry.SetPackageItemExtension("KZ5Nv46GF2rD92Gs/QvyZRyTLruounCwElu0ZbfPFkg=", typeof(LoadingView2)); PackageRegistry.SetPackageItemExtension("6ZmmwXusaFIbxGTyRNu+BqzI4EWPuuVuLpytM9Gxs/M=", typeof(NetIdleView)); }
    /// <summary>
    /// Both URLs match the URL constants in LoadingView2 and NetIdleView, so these are the mappings
    /// that correspond to their CreateInstance items.
    /// </summary>
    public static void BindAll() { PackageRegistry.SetPackageItemExtension("ui://x7vlnzzcjyke2", typeof(LoadingView2)); PackageRegistry.SetPackageItemExtension("ui://x7vlnzzckhti0", typeof(NetIdleView)); }
}
