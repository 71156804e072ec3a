/*
 * Record popup from bkg_jilu with a close button, a nested RecordPanel and a title, bound by child
 * index in ConstructFromXML. It is the outer level of the popup, panel and row nesting, and one
 * named and four keyed factories create it.
 */
using UnityEngine;

public class RecordPopup : UiComponent
{
	public UiButton btn_close;
	public RecordPanel panel;
	public TextLabel title1;

	public const string URL = "ui://u5bqcwhxf6p00";

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);
		
		btn_close = (UiButton)GetChildAt(1);
		// This cast needs the child at 2 to be created as a RecordPanel through the RecordBinder
		// mapping. RecordPanel's own casts need RecordItem mapped as well.
		panel = (RecordPanel)GetChildAt(2);
		title1 = (TextLabel)GetChildAt(3);
	}
	public static RecordPopup CreateFromKeysA() {
		return (RecordPopup)ObjectFactory.CreateObject("T2fgMIjHI7WFc4/97Wa0vXhr4EV4+Kd21ss5QUsIFgY=", "gVB1PDjiuHXfdrdyOQCZ1IitWmC8CNZWv2pZvY7iaX0=");
	}

	public static RecordPopup CreateFromKeysB() {
		return (RecordPopup)ObjectFactory.CreateObject("8wUhi1E1gKl26Qf31KMJ8p8Fb73VQ2trcIHYEhVxtvY=", "zjzhEGiiMlWpf1PmoEguf8gHFwhHxpKwmrUa0FxtkwQ=");
	}

	public static RecordPopup CreateFromKeysC() {
		return (RecordPopup)ObjectFactory.CreateObject("iXuc8HeElrJqZQFANTzVMWS5nq21SXh5H3zNiPvm/Q0=", "OhSwhPzkECjErVKj1RaKLoOLKSjKz6g/AyPR+rYNt4M=");
	}

	public RecordPopup()
    {
    }

    public static RecordPopup CreateInstance()
    {
        return (RecordPopup)ObjectFactory.CreateObject("bkg_jilu", "com_jilu");
    }

	public static RecordPopup CreateFromKeysD() {
		return (RecordPopup)ObjectFactory.CreateObject("yhJmlUFfeLqW8oX1IATaO6JrYlUzzIwrWNeLrBxIozY=", "jT/UUXR+ttzho8+fxaQZEkE8Ays95cn9hjo8atPLnU0=");
	}
}
