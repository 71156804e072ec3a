using UnityEngine;

/// <summary>
/// Component made from ZM_Loading_25's com_loading item that holds its first child as the loading
/// progress bar.
/// </summary>
public class LoadingView : UiComponent
{
	public LoadingProgress com_pb;

	public const string URL = "ui://yz7xhyy5k6ir0";

	public override void ConstructFromXML(XmlNode xml)
	{
		base.ConstructFromXML(xml);

		// The cast succeeds only if child 0 was created as a LoadingProgress.
		com_pb = (LoadingProgress)GetChildAt(0);
	}

	public static LoadingView CreateInstance()
	{
		return (LoadingView)ObjectFactory.CreateObject("ZM_Loading_25", "com_loading");
	}
}
