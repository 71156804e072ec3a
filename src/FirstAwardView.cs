/// <summary>
/// Binds a two-state reward component: one controller and ten children are copied into fields by
/// position after the base construction. The State_box and State_page constants, 0 and 1, name the
/// controller's pages, and the instance fields carry the same values. The lettered factories pass
/// other string pairs to the same factory and cast the result the same way.
/// </summary>
public class FirstAwardView : UiComponent {
    public UiController state;
    public AnimBase spine_parent;
    public UiButton btn_getreward;
    public TextLabel end_point;
    public AnimBase fx_place;
    public UiButton btn_get;
    public TextLabel text_num;
    public UiButton com_gold;
    public UiImage img_money;
    public TextLabel title1;
    public UiButton btn_close;
    /// <summary>
    /// Mirrors State_box through the int default of 0; unlike the constant, it can be reassigned
    /// per instance.
    /// </summary>
    public int _State_box;
    public int _State_page = 1;
    public const string URL = "ui://gytj501ccphlj";
    public static FirstAwardView CreateInstance() { return (FirstAwardView)ObjectFactory.CreateObject("ZM_Lobby_03", "com_first_award"); }
    public static FirstAwardView CreateFirstAwardViewA() { return (FirstAwardView)ObjectFactory.CreateObject("YpQE7MQjjLwtm7wDgxHI6jApTQlQLOgkTGIAQFC9poM=", "TjuwjEb+qo/zM+CSWsGZKhmFyPTpD7k1q9+fYSJMbG8="); }
    public static FirstAwardView CreateFirstAwardViewB() { return (FirstAwardView)ObjectFactory.CreateObject("L+Zey6QUtjeiS5yrP/1EXq995F93askj6TQbmACJQDo=", "FjsRfzsjwLbEu2ZFEiFK6m+ygPANLRfFHTvicPgdNxg="); }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        // Controller lookups use their own index sequence, separate from children, so index 0 here
        // does not clash with child 0 below.
        state = GetControllerAt(0);
        // Child 3 is skipped, so the indexes here run 0 to 2 and then 4 to 10.
        spine_parent = (AnimBase)GetChildAt(0);
        btn_getreward = (UiButton)GetChildAt(1);
        end_point = (TextLabel)GetChildAt(2);
        fx_place = (AnimBase)GetChildAt(4);
        btn_get = (UiButton)GetChildAt(5);
        text_num = (TextLabel)GetChildAt(6);
        com_gold = (UiButton)GetChildAt(7);
        img_money = (UiImage)GetChildAt(8);
        title1 = (TextLabel)GetChildAt(9);
        btn_close = (UiButton)GetChildAt(10);
    }
    /// <summary>
    /// Values match the page order of the state controller read at controller index 0; the code
    /// relies on that order but does not check it.
    /// </summary>
    public const int State_box = 0;
    public const int State_page = 1;
}
