public class LuckyGiftBinder {
    public static void BindHashedItemsSetA() {
        PackageRegistry.SetPackageItemExtension("RKooq1U0dJDbidlnfztmdNtrOTh3JQ3PtMKxExHMm54=", typeof(LuckyGiftWindow));
        PackageRegistry.SetPackageItemExtension("Do1RimD4W6A6EMEdyeI5B4PKWDNs0EIfnFj2k4Ngfw4=", typeof(LuckyGiftPicture));
    }
    public static void BindAll() {
        // The picture type must be mapped too, since LuckyGiftWindow casts two of its children to
        // LuckyGiftPicture.
        PackageRegistry.SetPackageItemExtension("ui://8f5ysgjwksdz0", typeof(LuckyGiftWindow));
        PackageRegistry.SetPackageItemExtension("ui://8f5ysgjwksdzk", typeof(LuckyGiftPicture));
    }
    public static void BindHashedItemsSetB() {
        PackageRegistry.SetPackageItemExtension("Oljy6twT4g+Z/mdj7wXRiKmPRnNnMT1LMe0HAsgc2ZA=", typeof(LuckyGiftWindow));
        PackageRegistry.SetPackageItemExtension("sy+Oikccp7d1JNPR27usUyQK2dA5moYJGqa47gvgRnw=", typeof(LuckyGiftPicture));
    }
    public LuckyGiftBinder() {
    }
    public static void BindHashedItemsSetC() {
        PackageRegistry.SetPackageItemExtension("1rDAd0dBjOiP/kNea3B2QLTdvkMIVxiohW+gZLirld0=", typeof(LuckyGiftWindow));
        PackageRegistry.SetPackageItemExtension("VqwEC+zc3clM6KqcQ6quNkKuVwKIOR1/mBjx16AoL+M=", typeof(LuckyGiftPicture));
    }
}
