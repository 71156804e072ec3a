using UnityEngine;

/// <summary>
/// Registers LoadingBackground under its URL constant in the package registry.
/// </summary>
public class LoadingBackgroundBinder
{
	public static void BindAll()
	{
		PackageRegistry.SetPackageItemExtension(LoadingBackground.URL, typeof(LoadingBackground));
	}
}
