/// <summary>
/// A single day slot in the sign-in grid. It has day, state and is_gift controllers, a rich-text
/// reward amount at child 6 and its first transition. The Status constants name the values 0, 1 and
/// 2.
/// </summary>
public class SignDayButton : UiButton
{
    public int _Status_reward = 0;
    public int _Status_unreward = 1;
    public int _Status_get = 2;
    public const int Status_reward = 0;
    public const int Status_unreward = 1;
    public const int Status_get = 2;
    public UiController day;
    public UiController state;
    public UiController is_gift;
    public RichTextBase reward_num;
    public UiTransition SignTransition;
    public const string URL = "ui://8ihaqs6isebxc";

    public static SignDayButton CreateInstance() => (SignDayButton)ObjectFactory.CreateObject("ZM_Sign_06", "btn_sign");

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        day = GetControllerAt(0);
        state = GetControllerAt(1);
        is_gift = GetControllerAt(2);
        reward_num = (RichTextBase)GetChildAt(6);
        // If no transition exists at index 0, this field gets whatever GetTransitionAt returns for
        // that case.
        SignTransition = GetTransitionAt(0);
    }
}
