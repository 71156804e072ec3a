/*
 * Album list entry with isUnlock and type_ controllers, an AlbumPicItem and a number label. Only
 * CreateInstance creates it.
 */
using UnityEngine;
using DG.Tweening;

public class AlbumItem : UiComponent
{
	public UiController isUnlock;
	public UiController type_;
	public AlbumPicItem com_loader;
	public TextLabel text_num;
	public const string URL = "ui://t2afqnutcv0e2";

	public AlbumItem()
	{
	}

	/// <summary>
	/// Child 1 must be an AlbumPicItem and child 8 a TextLabel. The children in between are not
	/// cached.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		isUnlock = GetControllerAt(0);
		type_ = GetControllerAt(1);
		com_loader = (AlbumPicItem)GetChildAt(1);
		text_num = (TextLabel)GetChildAt(8);
	}

	public static AlbumItem CreateInstance()
	{
		return (AlbumItem)ObjectFactory.CreateObject("LG_albums","item_albums");
	}
}
