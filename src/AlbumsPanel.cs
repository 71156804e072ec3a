/*
 * Album list screen that caches its list at child 2 and a close button at child 3, leaving
 * children 0 and 1 uncached. CreateInstance builds it from "LG_albums" item "com_albums".
 */
using UnityEngine;
using DG.Tweening;

public class AlbumsPanel : UiComponent
{
	public UiList list_albums;
	public UiButton btn_close1;
	public const string URL = "ui://t2afqnutcv0e1";

	public AlbumsPanel()
	{
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		list_albums = (UiList)GetChildAt(2);
		btn_close1 = (UiButton)GetChildAt(3);
	}

	public static AlbumsPanel CreateInstance()
	{
		return (AlbumsPanel)ObjectFactory.CreateObject("LG_albums", "com_albums");
	}
}
