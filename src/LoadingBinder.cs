using UnityEngine;

/// <summary>
/// Registers LoadingView and LoadingProgress, the two ZM_Loading_25 classes, under their URL
/// constants.
/// </summary>
public class LoadingBinder
{
	public static void BindAll()
	{
		PackageRegistry.SetPackageItemExtension(LoadingView.URL, typeof(LoadingView));
		PackageRegistry.SetPackageItemExtension(LoadingProgress.URL, typeof(LoadingProgress));
	}
}
