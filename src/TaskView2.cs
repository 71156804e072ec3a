// ReSharper disable once CheckNamespace
public class TaskView2 : UiComponent {
    public TaskTab com_tab;
    public UiButton gold;
    public UiButton btn_close;
    public UiList list;
    public TextLabel title;

    public const string URL = "ui://gsmwqt5zp44v0";

    public static TaskView2 CreateInstance() {
        return (TaskView2) ObjectFactory.CreateObject("ZM_Tasks_13", "com_taskView");
    }

    public TaskView2() {}

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);

        // com_tab is child 1, cast to TaskTab; the other fields follow at consecutive indices 2 to
        // 5, and child 0 is not bound.
        com_tab = (TaskTab)GetChildAt(1);
	    gold = (UiButton)GetChildAt(2);
	    btn_close = (UiButton)GetChildAt(3);
	    // list is child 4, cast to UiList; a child of another type at that index throws
	    // InvalidCastException.
	    list = (UiList)GetChildAt(4);
	    title = (TextLabel)GetChildAt(5);
    }
}
