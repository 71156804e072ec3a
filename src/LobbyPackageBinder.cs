/*
 * Registers ten lobby-package item URLs against component types. Where the paired class is shown,
 * such as LoadingIndicator, StateButton, StatementDialog and TaskPassButton, its URL constant
 * equals the string here, so the two must change together.
 */
using UnityEngine;

public class LobbyPackageBinder {
    public static void BindAll()
    {
        // All entries share one URL prefix and run in ascending order; StatementDialog relies on
        // StateButton being bound, because it casts two of its children to that type.
        PackageRegistry.SetPackageItemExtension("ui://gytj501c9eojh", typeof(TaskPassButton));
        PackageRegistry.SetPackageItemExtension("ui://gytj501c9qjp2v", typeof(EggButton));
        PackageRegistry.SetPackageItemExtension("ui://gytj501ccphlj", typeof(FirstAwardView));
        PackageRegistry.SetPackageItemExtension("ui://gytj501clb7l2x", typeof(StatementDialog));
        PackageRegistry.SetPackageItemExtension("ui://gytj501clb7l2y", typeof(StateButton));
        PackageRegistry.SetPackageItemExtension("ui://gytj501cnq231y", typeof(PlayItemButton));
        PackageRegistry.SetPackageItemExtension("ui://gytj501copwg9", typeof(HallView));
        PackageRegistry.SetPackageItemExtension("ui://gytj501crnhkn", typeof(LoadingIndicator));
        PackageRegistry.SetPackageItemExtension("ui://gytj501cun4ap", typeof(PlayButton));
        PackageRegistry.SetPackageItemExtension("ui://gytj501cwgo41d", typeof(SignButton));
    }

    public LobbyPackageBinder()
    {
    }
}
