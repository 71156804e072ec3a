/// <summary>
/// Reward dialog that binds three controllers, six children and one transition by index after base
/// construction.
/// </summary>
public class RewardDialog : UiComponent
{
    /// <summary>
    /// cont_collect and cont_white are controllers 0 and 1. Collect_ad (0) and Collect_none (1)
    /// name the first one's values, and White_none (0) and White_white (1) name the second's.
    /// is_gift, controller 2, has no named values.
    /// </summary>
    public UiController cont_collect;
    public UiController cont_white;
    public const int Collect_ad = 0;
    public int _Collect_ad = 0;
    public const int Collect_none = 1;
    public int _Collect_none = 1;
    public const int White_none = 0;
    public int _White_none = 0;
    public const int White_white = 1;
    public int _White_white = 1;
    public UiController is_gift;
    public UiButton btn_null;
    /// <summary>
    /// Child 4 must be an AnimBase for this cast to succeed.
    /// </summary>
    public AnimBase fx_place;
    public TextLabel text_num;
    public TextLabel title1;
    /// <summary>
    /// Declared as a plain UiComponent, so child 7 needs only to be some component, not a specific
    /// subclass.
    /// </summary>
    public UiComponent wheel;
    public UiButton btn_multi;
    public UiButton btn_collect;
    public UiTransition t0;

    public const string URL = "ui://1x1w9cxnkj3h1";

    public static RewardDialog CreateInstance()
    {
        return (RewardDialog)ObjectFactory.CreateObject("ZM_Reward_10", "com_reward");
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        cont_collect = GetControllerAt(0);
        cont_white = GetControllerAt(1);
        is_gift = GetControllerAt(2);
        btn_null = (UiButton)GetChildAt(0);
        fx_place = (AnimBase)GetChildAt(4);
        text_num = (TextLabel)GetChildAt(5);
        title1 = (TextLabel)GetChildAt(6);
        wheel = (UiComponent)GetChildAt(7);
        btn_multi = (UiButton)GetChildAt(8);
        btn_collect = (UiButton)GetChildAt(9);
        t0 = GetTransitionAt(0);
    }
}
