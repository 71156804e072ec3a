/// <summary>
/// Registers the common components that no package binder registers: the ZM_Common_01 items and
/// the head button of LG_Common. Runs first in StartupRegistrar.AutoRegisterBinder.
/// </summary>
public class UiComponentBinder
{
	public static void BindAll()
	{
		PackageRegistry.SetPackageItemExtension(TipsDialog2.URL, typeof(TipsDialog2));
		PackageRegistry.SetPackageItemExtension(BroadcastPanel.URL, typeof(BroadcastPanel));
		PackageRegistry.SetPackageItemExtension(BroadcastTextPanel.URL, typeof(BroadcastTextPanel));
		PackageRegistry.SetPackageItemExtension(GoldComponent.URL, typeof(GoldComponent));
		PackageRegistry.SetPackageItemExtension(MoneyDisplay.URL, typeof(MoneyDisplay));
		PackageRegistry.SetPackageItemExtension(GiftClaimButton.URL, typeof(GiftClaimButton));
		PackageRegistry.SetPackageItemExtension(NoAdsButton.URL, typeof(NoAdsButton));
		PackageRegistry.SetPackageItemExtension(OpenTipsPanel.URL, typeof(OpenTipsPanel));
		PackageRegistry.SetPackageItemExtension(HeadButton.URL, typeof(HeadButton));
	}
}
