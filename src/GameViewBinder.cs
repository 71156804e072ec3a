/*
 * Registers eight game-package item URLs against component types in one call. Each URL equals the
 * URL constant of the class it is paired with, so changing a class's URL means changing the
 * matching string here as well.
 */
using UnityEngine;

public class GameViewBinder {
    public GameViewBinder()
    {
    }

    public static void BindAll()
    {
        // Entries are listed in ascending URL order.
        PackageRegistry.SetPackageItemExtension("ui://g3iqdlgccgqg1q", typeof(GiftRewardBox));
        PackageRegistry.SetPackageItemExtension("ui://g3iqdlgcd8su1k", typeof(LookAdButton));
        PackageRegistry.SetPackageItemExtension("ui://g3iqdlgcopwg10", typeof(PropButton));
        PackageRegistry.SetPackageItemExtension("ui://g3iqdlgcopwg13", typeof(OpenStageView));
        PackageRegistry.SetPackageItemExtension("ui://g3iqdlgcopwgw", typeof(GameView));
        PackageRegistry.SetPackageItemExtension("ui://g3iqdlgcopwgy", typeof(StageStateView));
        PackageRegistry.SetPackageItemExtension("ui://g3iqdlgcopwgz", typeof(AddButton));
        PackageRegistry.SetPackageItemExtension("ui://g3iqdlgcrnhk1x", typeof(BattleButton));
    }
}
