// ReSharper disable once CheckNamespace
public class TaskItem : UiComponent {
    public UiImage gold_icon;
    public TextLabel number_text;
    public ProgressBar progress;
    public TextLabel progress_text;
    public TextLabel content_text;
    public ClaimButton2 btn_claim;

    public const string URL = "ui://gsmwqt5zp44vf";

    public TaskItem() {
    }

    public static TaskItem CreateInstance() {
        // Created from com_task_item in ZM_Tasks_13, the same package as ClaimButton2 and TaskTab.
        return (TaskItem) ObjectFactory.CreateObject("ZM_Tasks_13", "com_task_item");
    }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        
        // Children 2 to 7 fill the six fields in declaration order; children 0 and 1 are not
        // bound.
        gold_icon = (UiImage)GetChildAt(2);
        number_text = (TextLabel)GetChildAt(3);
        progress = (ProgressBar)GetChildAt(4);
        progress_text = (TextLabel)GetChildAt(5);
        content_text = (TextLabel)GetChildAt(6);
        // btn_claim is cast to ClaimButton2, whose own ConstructFromXML binds its state
        // controller.
        btn_claim = (ClaimButton2)GetChildAt(7);
    }
}
