using UnityEngine;

/// <summary>
/// Registers GuideView under its URL constant in the package registry.
/// </summary>
public class GuideBinder
{
	public static void BindAll()
	{
		PackageRegistry.SetPackageItemExtension(GuideView.URL, typeof(GuideView));
	}
}
