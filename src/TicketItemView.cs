/// <summary>
/// Component for com_ticket_item in tixian that keeps a number label and a KicketButton after
/// loading, taken from child slots 4 and 5.
/// </summary>
public class TicketItemView : UiComponent
{
    public TextLabel lab_num;
    public KicketButton btn_claim;

    public const string URL = "ui://md8tkwlztivmee";

    public static TicketItemView CreateInstance()
    {
        return (TicketItemView)ObjectFactory.CreateObject("tixian", "com_ticket_item");
    }

    public TicketItemView()
    {
    }

    public override void ConstructFromXML(XmlNode xml)
    {
        base.ConstructFromXML(xml);

        lab_num = (TextLabel)GetChildAt(4);
        btn_claim = (KicketButton)GetChildAt(5);
    }
}
