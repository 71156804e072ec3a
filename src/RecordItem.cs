/*
 * One record row from the bkg_jilu package with three text labels and a rich text, bound by child
 * index. RecordPanel holds nine of these rows. Its one named and four keyed factories all return
 * the cast result of ObjectFactory.CreateObject.
 */
using UnityEngine;

public class RecordItem : UiComponent
{
	public TextLabel name;
	public TextLabel lab_claim;
	public RichTextBase num;
	public TextLabel time;

	public const string URL = "ui://u5bqcwhxf6p04";

	public static RecordItem CreateInstance()
	{
        return (RecordItem)ObjectFactory.CreateObject("bkg_jilu", "com_record_item");
    }
	public static RecordItem CreateFromKeysA() {
		return (RecordItem)ObjectFactory.CreateObject("vfTi2PYfqIZxY/QIUS9Uu+f+si/gp0ioUY2LyGCpzbY=", "BYqleOQF5h2OnzYs3Dl+DQ1i7wMMYZAWrDqHaJPgJcg=");
	}

	public RecordItem()
    {
    }

	public static RecordItem CreateFromKeysB() {
		return (RecordItem)ObjectFactory.CreateObject("PQPHitzW4ReUoEFwG8wXD326/bnKqqP5jsupfn2Jrnk=", "bpeeNreDMYwN63fAT6WRbm9ZFiYnDsuSX837ECxjmQs=");
	}

	public static RecordItem CreateFromKeysC() {
		return (RecordItem)ObjectFactory.CreateObject("4BzQJJ+c3K33dw3NWmxT6NIE8TNpnkySwYHF2+5mBk8=", "2HiTXckqfn/PdZb7Y23G3tw8NiWokNBCzz1iHdYBvpA=");
	}

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		// Child 0 has no field, so the four fields map to indexes 1 to 4 in this order.
		name = (TextLabel)GetChildAt(1);
		lab_claim = (TextLabel)GetChildAt(2);
		num = (RichTextBase)GetChildAt(3);
		time = (TextLabel)GetChildAt(4);
	}
	public static RecordItem CreateFromKeysD() {
		return (RecordItem)ObjectFactory.CreateObject("xwKELeFY+ohxrN4y46rpOjsPJHOIUl/LC9fpiCFfqlI=", "bM6How1AjQAbnbVi7V97IhLW8FN1mGl0orghCm5yZhI=");
	}
}
