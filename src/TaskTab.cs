// ReSharper disable once CheckNamespace
public class TaskTab : UiComponent {
    /// <summary>
    /// Defaults to 0 like Select_pass; _Select_elimina and _Select_ad below are initialized to 1
    /// and 2 to match their constants.
    /// </summary>
    public int _Select_pass;

    public const int Select_pass = 0;
    public const int Select_elimina = 1;
    public const int Select_ad = 2;
    public UiController select;
    public TextLabel title;
    public TextLabel title1;
    public TextLabel title2;
    public UiButton btn_pass;
    public UiButton btn_elimina;
    public UiButton btn_time;
    public UiImage red_1;
    public UiImage red_2;
    public UiImage red_3;

    public const string URL = "ui://gsmwqt5zp44ve";

    public int _Select_elimina = 1;
    public int _Select_ad = 2;

    public TaskTab() {
    }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        
        // select is controller 0, the only controller this class binds.
        select = GetControllerAt(0);
        // title comes from child 2, and the remaining titles and buttons jump to children 7 to 11;
        // children 0, 1 and 3 to 6 are not bound.
        title = (TextLabel)GetChildAt(2);
        title1 = (TextLabel)GetChildAt(7);
        title2 = (TextLabel)GetChildAt(8);
        btn_pass = (UiButton)GetChildAt(9);
        btn_elimina = (UiButton)GetChildAt(10);
        btn_time = (UiButton)GetChildAt(11);
        // red_1 to red_3 are children 12, 13 and 14, directly after the three buttons, so any
        // change to the button positions moves these images' indices too.
        red_1 = (UiImage)GetChildAt(12);
        red_2 = (UiImage)GetChildAt(13);
        red_3 = (UiImage)GetChildAt(14);
    }
    
    public static TaskTab CreateInstance() {
        return (TaskTab) ObjectFactory.CreateObject("ZM_Tasks_13", "btn_task_tab");
    }
}
