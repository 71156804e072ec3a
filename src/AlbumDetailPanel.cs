/*
 * Detail panel wrapping one AlbumDetailItem and a close button. CreateInstance builds it from
 * "LG_albums" item "com_albumsDetail", and two numbered factories use other identifier pairs.
 */
using UnityEngine;
using DG.Tweening;

public class AlbumDetailPanel : UiComponent
{
	public AlbumDetailItem com_item;
	public UiButton btn_close;
	public const string URL = "ui://t2afqnutcv0e7";

	public static AlbumDetailPanel CreateSecondary()
	{
		return (AlbumDetailPanel)ObjectFactory.CreateObject("76YKCi+hleBAqPw5+sMAR/Me1xyzZrgltj799QwUrEY=", "5+DKP2v/cDGEn54mZHa0AZTWGRrLBCKJ7eRU8KSg1Cw=");
	}

	/// <summary>
	/// Child 0 is cast to AlbumDetailItem, whose URL AlbumPackageBinder maps to that class, so it
	/// must be created as that type or the cast throws. Child 1 is the close button.
	/// </summary>
	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		com_item = (AlbumDetailItem)GetChildAt(0);
		btn_close = (UiButton)GetChildAt(1);
	}
	
	public AlbumDetailPanel()
	{
	}

	public static AlbumDetailPanel CreateTertiary()
	{
		return (AlbumDetailPanel)ObjectFactory.CreateObject("tVIZ+MHb9K6llxPIksFAivthNfqReuK9QVKGqn+N5Mo=", "cimuI5oI0vokayZsD8BaIxRmqD+eMWo6b1u2b1VKLxg=");
	}
	
	public static AlbumDetailPanel CreateInstance()
	{
		return (AlbumDetailPanel)ObjectFactory.CreateObject("LG_albums","com_albumsDetail");
	}
}
