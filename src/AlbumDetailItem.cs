/*
 * Holds one album detail entry built from UI package data. ConstructFromXML lets the base class
 * build the component, then caches two controllers and six children in typed fields. Static
 * factories create instances through ObjectFactory and cast the result. Within this class the
 * typed fields are only assigned in ConstructFromXML.
 */
using UnityEngine;
using DG.Tweening;

public class AlbumDetailItem : UiComponent
{
	public UiController type;
	public UiController is_vip;
	public UiComponent com_loader;
	public UiButton btn_pay;
	public UiButton btn_vip;
	public UiButton btn_download;
	public UiButton btn_watch;
	public UiButton btn_download_coin;
	/// <summary>
	/// Equals the key that AlbumPackageBinder maps to this class.
	/// </summary>
	public const string URL = "ui://t2afqnutcv0e9";

	/// <summary>
	/// Works like CreateInstance but passes another identifier pair. The cast yields null if
	/// ObjectFactory returns null, and throws if it returns an object of another type.
	/// </summary>
	public static AlbumDetailItem CreateSecondary()
	{
		return (AlbumDetailItem)ObjectFactory.CreateObject("/k5whiYOOz9NEHSsqlIjWiZtHpX9QTkV1l20flhaCIM=", "l90sMSqHcO7VbVRohq/Ajb38TxIwo2a9FVqwyFm85/I=");
	}

	/// <summary>
	/// The base call runs before the lookups, which read the controllers and children it set up.
	/// Controllers and children are numbered separately, so controller 1 and child 2 are unrelated.
	/// Children 3 to 12 are not cached. Each cast throws if the child at that index is of a
	/// different type.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		type = GetControllerAt(0);
		is_vip = GetControllerAt(1);
		com_loader = (UiComponent)GetChildAt(2);
		btn_pay = (UiButton)GetChildAt(13);
		btn_vip = (UiButton)GetChildAt(14);
		btn_download = (UiButton)GetChildAt(15);
		btn_watch = (UiButton)GetChildAt(16);
		btn_download_coin = (UiButton)GetChildAt(17);
	}

	public AlbumDetailItem()
	{
	}
	
	/// <summary>
	/// The numbered factories differ only in the identifier pair they pass.
	/// </summary>
	public static AlbumDetailItem CreateTertiary()
	{
		return (AlbumDetailItem)ObjectFactory.CreateObject("R+uKljMrhly1wQaT56taqA4kMVSExdDDD5OA6ZyjgC0=", "O4omDvyKulFGosRQCiDx5fp9CzqwTwyBGsaGn6ucwBE=");
	}
	
	public static AlbumDetailItem CreateQuaternary()
	{
		return (AlbumDetailItem)ObjectFactory.CreateObject("JturqVVIcY/EFIbOX1qfPcQecqEVcgIZVC8uEq4ggz4=", "4tTDaxE+wb3fDt8bbfqGIO59zP55ERGz2JFUJRlf4aM=");
	}
	
	public static AlbumDetailItem CreateQuinary()
	{
		return (AlbumDetailItem)ObjectFactory.CreateObject("2VdchUusg2nfDuEBgLjvoprvHphFfex9pPQ1BBumquI=", "shAxyZRfr9GH0dBBK4CaDpb9EKyhefpba9/hVnZ/Tjk=");
	}

	/// <summary>
	/// Uses the readable package name "LG_albums" and item name "item_albumsDetails".
	/// </summary>
	public static AlbumDetailItem CreateInstance()
	{
		return (AlbumDetailItem)ObjectFactory.CreateObject("LG_albums","item_albumsDetails");
	}
}
