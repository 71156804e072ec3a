/// <summary>
/// Task reward panel. It binds two animation holders, the award and title labels, a wheel component
/// and the multiply and claim buttons by child position, plus its first transition.
/// </summary>
public class TaskRewardPanel : UiComponent
{
    public AnimBase bg_parent;
    public AnimBase fx_place;
    public TextLabel text_award;
    public TextLabel title1;
    public UiComponent wheel;
    public UiButton btn_mult;
    public UiButton btn_claim;
    public UiTransition RewardTransition;
    public const string URL = "ui://gsmwqt5zuhql2";

    public static TaskRewardPanel CreateInstance() => (TaskRewardPanel)ObjectFactory.CreateObject("ZM_Tasks_13", "com_task_reward");

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        // Children 0, 2 and 3 are not kept, so these positions shift whenever the layout changes.
        bg_parent = (AnimBase)GetChildAt(1);
        fx_place = (AnimBase)GetChildAt(4);
        text_award = (TextLabel)GetChildAt(5);
        title1 = (TextLabel)GetChildAt(6);
        wheel = (UiComponent)GetChildAt(7);
        btn_mult = (UiButton)GetChildAt(8);
        btn_claim = (UiButton)GetChildAt(9);
        RewardTransition = GetTransitionAt(0);
    }
}
