using UnityEngine;

/// <summary>
/// Registers FxView under its URL constant in the package registry.
/// </summary>
public class FxBinder
{
	public static void BindAll()
	{
		PackageRegistry.SetPackageItemExtension(FxView.URL, typeof(FxView));
	}
}
