using UnityEngine;
using DG.Tweening;

/// <summary>
/// Registers the five album types; run it before creating them so the casts succeed.
/// </summary>
public class AlbumPackageBinder
{
	public static void BindAll()
	{
		PackageRegistry.SetPackageItemExtension("ui://t2afqnutcmho12", typeof(AlbumPicItem));
		PackageRegistry.SetPackageItemExtension("ui://t2afqnutcv0e1", typeof(AlbumsPanel));
		PackageRegistry.SetPackageItemExtension("ui://t2afqnutcv0e2", typeof(AlbumItem));
		PackageRegistry.SetPackageItemExtension("ui://t2afqnutcv0e7", typeof(AlbumDetailPanel));
		PackageRegistry.SetPackageItemExtension("ui://t2afqnutcv0e9", typeof(AlbumDetailItem));
	}
}
