/*
 * Fixed grid of nine RecordItem rows from bkg_jilu, bound to item0 to item8 from children 0 to 8
 * with no collection. RecordPopup holds it as its panel field.
 */
using UnityEngine;

public class RecordPanel : UiComponent
{
	public RecordItem item0;
	public RecordItem item1;
	public RecordItem item2;
	public RecordItem item3;
	public RecordItem item4;
	public RecordItem item5;
	public RecordItem item6;
	public RecordItem item7;
	public RecordItem item8;

	public const string URL = "ui://u5bqcwhxf6p05";

	public static RecordPanel CreateInstance()
	{
        return (RecordPanel)ObjectFactory.CreateObject("bkg_jilu", "com_panel");
    }

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		// Every child from 0 to 8 has to be a RecordItem for these casts. The row count is fixed
		// at nine, so showing more rows means adding both a layout child and a field.
		item0 = (RecordItem)GetChildAt(0);
		item1 = (RecordItem)GetChildAt(1);
		item2 = (RecordItem)GetChildAt(2);
		item3 = (RecordItem)GetChildAt(3);
		item4 = (RecordItem)GetChildAt(4);
		item5 = (RecordItem)GetChildAt(5);
		item6 = (RecordItem)GetChildAt(6);
		item7 = (RecordItem)GetChildAt(7);
		item8 = (RecordItem)GetChildAt(8);
	}
	public static RecordPanel CreateFromKeysA() {
		return (RecordPanel)ObjectFactory.CreateObject("bG9gyZXk9RlmpC4s/acrTKekxQzb0yBCrOjBZ6b1aQw=", "4c2BISIN4IwrvgP8oxALFHAv6JyydHmZTh0crCKNcnA=");
	}

	public RecordPanel()
    {
    }
	public static RecordPanel CreateFromKeysB() {
		return (RecordPanel)ObjectFactory.CreateObject("yyhSWUoNWq2uB6kwdbOHYvg77E6zjh+Wvc99GTYtszw=", "wRXp8n0DIoWqhGIh7pGD1nVwINdpoNI8Cbyce49Ad4E=");
	}
}
