/*
 * Picture holder that caches its child 1 as an ImageLoader. AlbumItem keeps one of these at its
 * own child 1.
 */
using UnityEngine;
using DG.Tweening;

public class AlbumPicItem : UiComponent
{
	public ImageLoader loader;
	public const string URL = "ui://t2afqnutcmho12";

	public AlbumPicItem()
	{
	}

	public static AlbumPicItem CreateInstance()
	{
		return (AlbumPicItem)ObjectFactory.CreateObject("LG_albums","com_pic");
	}

	/// <summary>
	/// Child 0 is not cached, and the cast throws if child 1 is not an ImageLoader.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		loader = (ImageLoader)GetChildAt(1);
	}

	public static AlbumPicItem CreateSecondary()
	{
		return (AlbumPicItem)ObjectFactory.CreateObject("1iZUda6B92KWGeWlK0G/c7Q+UmOl2jwNucZq8RH3dbU=", "sWNaROb5rTV38rMVMg4cFamfaLGgKpX76ka86BcFUZ4=");
	}
}
