using UnityEngine;

/// <summary>
/// Progress bar subclass made from the ZM_Loading_25 package's com_pb item. After the ProgressBar
/// XML setup it adds a status text label and one transition.
/// </summary>
public class LoadingProgress : ProgressBar
{
	public TextLabel text_status;
	public UiTransition ProgressTransition;

	public const string URL = "ui://yz7xhyy5k6ir2";

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		// Children 0 through 2 are not bound, so text_status must sit at index 3.
		text_status = (TextLabel)GetChildAt(3);
		ProgressTransition = GetTransitionAt(0);
	}

	public static LoadingProgress CreateInstance()
	{
		return (LoadingProgress)ObjectFactory.CreateObject("ZM_Loading_25", "com_pb");
	}
}
