/// <summary>
/// Sign-in panel. After the base class builds it from XML, fields are bound by child position: a
/// close button, a point animation, a gold button, fifteen SignDayButton slots and a collect
/// button.
/// </summary>
public class SignInPanel : UiComponent
{
    public UiButton close;
    public AnimBase point;
    public UiButton com_gold;
    public SignDayButton btn_1;
    public SignDayButton btn_2;
    public SignDayButton btn_3;
    public SignDayButton btn_4;
    public SignDayButton btn_5;
    public SignDayButton btn_6;
    public SignDayButton btn_7;
    public SignDayButton btn_8;
    public SignDayButton btn_9;
    public SignDayButton btn_10;
    public SignDayButton btn_11;
    public SignDayButton btn_12;
    public SignDayButton btn_13;
    public SignDayButton btn_14;
    public SignDayButton btn_15;
    public SignCollectButton btn_collect;
    public const string URL = "ui://8ihaqs6isebxa";

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // Children 0 to 2 are not kept, so binding starts at position 3.
        close = (UiButton)GetChildAt(3);
        point = (AnimBase)GetChildAt(4);
        com_gold = (UiButton)GetChildAt(5);
        // The day buttons are consecutive, with btn_n at child n + 5. For example, btn_1 is child
        // 6 and btn_15 is child 20. Adding or removing a day slot shifts every later index,
        // including btn_collect.
        btn_1 = (SignDayButton)GetChildAt(6);
        btn_2 = (SignDayButton)GetChildAt(7);
        btn_3 = (SignDayButton)GetChildAt(8);
        btn_4 = (SignDayButton)GetChildAt(9);
        btn_5 = (SignDayButton)GetChildAt(10);
        btn_6 = (SignDayButton)GetChildAt(11);
        btn_7 = (SignDayButton)GetChildAt(12);
        btn_8 = (SignDayButton)GetChildAt(13);
        btn_9 = (SignDayButton)GetChildAt(14);
        btn_10 = (SignDayButton)GetChildAt(15);
        btn_11 = (SignDayButton)GetChildAt(16);
        btn_12 = (SignDayButton)GetChildAt(17);
        btn_13 = (SignDayButton)GetChildAt(18);
        btn_14 = (SignDayButton)GetChildAt(19);
        btn_15 = (SignDayButton)GetChildAt(20);
        // The collect button follows the last day slot at child 21. If that child is not a
        // SignCollectButton, the cast throws.
        btn_collect = (SignCollectButton)GetChildAt(21);
    }

    public static SignInPanel CreateInstance() => (SignInPanel)ObjectFactory.CreateObject("ZM_Sign_06", "com_sign_in");
}
