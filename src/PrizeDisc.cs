// ReSharper disable once CheckNamespace
public class PrizeDisc : UiComponent {
    /// <summary>
    /// Eight separate CoinAward fields rather than a collection, so each slot has to be addressed
    /// by its own name.
    /// </summary>
    public CoinAward award1;
    public CoinAward award2;
    public CoinAward award3;
    public CoinAward award4;
    public CoinAward award5;
    public CoinAward award6;
    public CoinAward award7;
    public CoinAward award8;

    public const string URL = "ui://8k6ttzvxsebxf";

    public static PrizeDisc CreateInstance() {
        // Built from com_disc in ZM_Turntable_11; PrizeDisc.URL is one of the five keys registered
        // by ExtensionBinder.
        return (PrizeDisc) ObjectFactory.CreateObject("ZM_Turntable_11", "com_disc");
    }

    public override void ConstructFromXML(XmlNode xml) {
        base.ConstructFromXML(xml);
        
        // award1 to award8 map to children 1 to 8, so awardN is child N and child 0 is skipped;
        // each cast throws InvalidCastException if that child is not a CoinAward.
        award1 = (CoinAward)GetChildAt(1);
	    award2 = (CoinAward)GetChildAt(2);
	    award3 = (CoinAward)GetChildAt(3);
	    award4 = (CoinAward)GetChildAt(4);
	    award5 = (CoinAward)GetChildAt(5);
	    award6 = (CoinAward)GetChildAt(6);
	    award7 = (CoinAward)GetChildAt(7);
	    award8 = (CoinAward)GetChildAt(8);
    }

    public PrizeDisc() {
    }
}
