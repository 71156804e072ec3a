/*
 * Pairs each of the four Fly classes with its own URL constant in the package registry.
 */
using UnityEngine;

public class FlyBinder
{
	public static void BindAll()
	{
		// FlyWebView casts its children at 5 and 6 to FlyTopBar and FlyIconButton, which holds
		// only if those children are built as these types.
		PackageRegistry.SetPackageItemExtension(FlyTopBar.URL, typeof(FlyTopBar));
		PackageRegistry.SetPackageItemExtension(FlyIconButton.URL, typeof(FlyIconButton));
		PackageRegistry.SetPackageItemExtension(FlyWebView.URL, typeof(FlyWebView));
		PackageRegistry.SetPackageItemExtension(FlyButton.URL, typeof(FlyButton));
	}
}
