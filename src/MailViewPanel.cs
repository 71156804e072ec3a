/// <summary>
/// Shows the mail screen as a popup-layer view with no open or close animation and no mask. On show
/// it creates one mail item. When the top safe-area inset is nonzero it adds that inset minus 15 to
/// the gold counter's y, so a 44 inset adds 29. It writes the coin count with thousands separators
/// and sets the item's time from the login registration time, converted from Unix seconds to local
/// time. It then adds the item to the list and sets the stage to index 1. Tapping the item turns
/// status 0 into 1 and any other status into 0.
/// </summary>
public class MailViewPanel : UIBase
{
	protected override void ConfigureUI(UIConfig info)
	{
		info.packageName = "ZM_EMail_20";
		info.assetName = "com_mail";
		info.layerType = UILayer.Popup;
		info.isNeedOpenAnim = false;
		info.isNeedCloseAnim = false;
		info.isNeedUIMask = false;

	}

	protected override void OnInitialize()
	{

	}

	protected override void OnHide()
	{
        // Shows the game UI again when the mail screen closes.
        GameHelper.showGameUI = true;
    }

	protected override void BindView()
	{
        baseUI_App = baseUI as MailView;
    }

	MailView baseUI_App;
    MailPanelController mContext;

    public MailViewPanel(MailPanelController context) : base(context)
    {
        this.uiName = "MailViewUI";
        this.mContext = context;

    }

    MailItemView mailItemUI;
    void refreshData()
    {
        baseUI_App.com_gold.GetChild("text_gold").text = $"{GameData.Coin.Value:N0}";
        var dateTimeUtc = System.DateTimeOffset.FromUnixTimeSeconds(GameHelper.GetLoginModel().RegTime);
        mailItemUI.text_time.text = dateTimeUtc.LocalDateTime.ToString();
        ButtonUtil.SetClick(mailItemUI, OnTouchItemCallBack, false, true);
        baseUI_App.list_mail.AddChild(mailItemUI);
        baseUI_App.stage.selectedIndex = 1;
    }
    protected override void OnShow(System.Object args)
    {
        mailItemUI = (MailItemView)ObjectFactory.CreateObject("ZM_EMail_20", "mail_item");
        if (UnityEngine.Screen.height - UnityEngine.Screen.safeArea.yMax != 0)
        {
            baseUI_App.com_gold.y += UnityEngine.Screen.height - UnityEngine.Screen.safeArea.yMax - 15;
        }
        refreshData();
    }

    void OnTouchItemCallBack()
    {
        ToggleItemStatus(mailItemUI);
    }

    void ToggleItemStatus(MailItemView item)
    {
        item.status.selectedIndex = item.status.selectedIndex != 0 ? 0 : 1;
    }
}
