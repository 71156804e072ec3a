/*
 * Opens a single RecordViewPanel on message ids. On bind it fetches the shared RecordViewModel
 * from ModelCenter, and the updateRecordList game event keeps the model's list of record strings
 * current. Updates reach the model even while no panel is open, and an open panel is refreshed
 * after each one.
 */
using System.Collections.Generic;

public class RecordViewController : UIControllerBase
{
    private uint openID = UiMessageIds.RecordViewUI_Open;
    private uint closeID = UiMessageIds.RecordViewUI_Close;
    private RecordViewPanel popup;
    public RecordViewModel model;

    protected override void OnBindUI()
    {
        model = ModelCenter<ModelKey>.Instance.GetModel("RecordViewModel") as RecordViewModel;
    }

    protected override void OnUnbindUI()
    {

    }

    protected override void OnRefreshViewData()
    {
    }

    protected override void OnReleaseViewData()
    {
    }

    public override uint GetOpenUIMsg(string uiName)
    {
        return openID;
    }

    protected override void RegisterEvents()
    {
        MessageCenter.AddListener(openID, OpenUI);
        MessageCenter.AddListener(closeID, CloseUI);
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.updateRecordList, UpdateRecordList);
    }
    /// <summary>
    /// 记录列表更新
    /// </summary>
    void UpdateRecordList(object data = null)
    {
        if (data == null||model.recordList==null)
        {
            return;
        }
        // Caps the list at nine and drops the oldest first: with nine entries, the first is
        // removed before the append, so the count stays at nine.
        if (model.recordList.Count >= 9)
        {
            model.recordList.RemoveAt(0);
        }
        model.recordList.Add(data.ToString());
        popup?.UpdateRecord();

    }
    public override void CloseUI(object args = null)
    {
        if (popup != null && !popup.isClose)
        {
            popup.Close();
        }
        // Dropping the reference lets the next open create a new panel, which reads the whole list
        // again when it is shown.
        popup = null;
    }

    protected override void UnregisterEvents()
    {
        MessageCenter.RemoveListener(openID, OpenUI);
        MessageCenter.RemoveListener(closeID, CloseUI);
        EventDispatcher<GameEventGroup, uint, object>.Instance.RemoveListener(GameMessageIds.updateRecordList, UpdateRecordList);
    }

    public override void OpenUI(object args = null)
    {
        if (popup == null)
        {
            popup = new RecordViewPanel(this);
            popup.Open(args);
        }
    }

    public override uint GetCloseUIMsg(string uiName)
    {
        return closeID;
    }

}

public class RecordViewModel : ModelBase
{
    protected override void OnLoadModel()
    {
    }

    protected override void OnUnloadModel()
    {
    }
    /// <summary>
    /// RecordViewPanel reads this list by index and expects each entry in the form
    /// name-amount-time.
    /// </summary>
    public List<string> recordList = new List<string>();
}
