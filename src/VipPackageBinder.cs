public class VipPackageBinder
{
    /// <summary>
    /// All four "LG_Vip" types must be registered before VipDialog is created, because it casts
    /// children to VipTypeButton and SubscribeButton.
    /// </summary>
    public static void BindAll()
    {
        PackageRegistry.SetPackageItemExtension("ui://thnrr08jcv0e0", typeof(VipDialog));
        PackageRegistry.SetPackageItemExtension("ui://thnrr08jcv0e2", typeof(VipListItem));
        PackageRegistry.SetPackageItemExtension("ui://thnrr08jcv0e4", typeof(VipTypeButton));
        PackageRegistry.SetPackageItemExtension("ui://thnrr08jcv0e6", typeof(SubscribeButton));
    }

    public VipPackageBinder()
    {
    }
}
