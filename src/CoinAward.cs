// ReSharper disable once CheckNamespace
public class CoinAward : UiComponent {
    /// <summary>
    /// These two fields default to 0, matching More_coin_less and Status_a; _More_coin_more and
    /// _Status_b further down are set to 1.
    /// </summary>
    public int _More_coin_less;
    public int _Status_a;
    public const int More_coin_less = 0;
    public const int More_coin_more = 1;
    public const int Status_a = 0;
    public const int Status_b = 1;

    public UiController more_coin;
    public UiController status;
    public TextLabel text_num;

    public const string URL = "ui://8k6ttzvxsebxc";

    public static CoinAward CreateInstance() {
        return (CoinAward) ObjectFactory.CreateObject("ZM_Turntable_11", "com_coin");
    }

    public int _More_coin_more = 1;
    public int _Status_b = 1;

    public CoinAward() {
    }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        
        // more_coin is controller 0 and status is controller 1; both stay null until this method
        // runs.
        more_coin = GetControllerAt(0);
        status = GetControllerAt(1);
        // text_num comes from child 1; child 0 is not bound.
        text_num = (TextLabel)GetChildAt(1);
    }
}
