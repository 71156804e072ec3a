/*
 * Shows up to nine recent records in rows item0 to item8, filled from the controller's model. Once
 * the model holds nine records, a coroutine lowers every row's y by 110 each second through
 * MoveTween. MoveTween sends a row back to y 1048 once its target is -16 or lower, so the rows
 * cycle. The coroutine is stopped on hide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RecordViewPanel : UIBase
{
    private RecordViewController _controller;
    private RecordPopup marqueeRecord;
    private List<ListItemBase> list = new List<ListItemBase>();
    public RecordViewPanel(RecordViewController _managedColleague) : base(_managedColleague)
    {
        uiName = "RecordViewUI";
        _controller = _managedColleague;
    }
    public void UpdateRecord()
    {
        if (_controller.model == null || _controller.model.recordList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < _controller.model.recordList.Count; i++)
        {
            // Records past the last row are not shown, and this loop only fills rows and makes
            // them visible, never hides them.
            if (i < list.Count)
            {
                SetRecordInfo(i, list[i]);
                list[i].visible = true;
            }
        }

        // canMove stops a later update from starting a second coroutine.
        if (_controller.model.recordList.Count >= 9 && !canMove)
        {
            canMove = true;
            m_Co = CoroutineHost.StartCoroutine(MoveDowm());
        }
    }

    private void init_btn()
    {
        // The rows must be collected before UpdateRecord runs, because it only fills rows that are
        // already in list.
        for (int i = 0; i < 9; i++)
        {
            ListItemBase obj = marqueeRecord.panel.GetChild("item" + i);
            list.Add(obj);
        }
        UpdateRecord();
    }
    protected override void BindView()
    {
        marqueeRecord = baseUI as RecordPopup;
    }
    protected override void ConfigureUI(UIConfig _uinode)
    {
        _uinode.packageName = "bkg_jilu";
        _uinode.assetName = "com_jilu";
        _uinode.layerType = UILayer.Popup;
        _uinode.isNeedOpenAnim = true;
        _uinode.isNeedCloseAnim = true;
        _uinode.isNeedUIMask = true;
    }

    protected override void OnHide()
    {
        if (m_Co != null)
        {
            CoroutineHost.StopCoroutine(m_Co);
        }
    }
    private void SetRecordInfo(int index, ListItemBase item)
    {
        RecordItem recordIteam = item as RecordItem;
        // Each record reads name-amount-time: for abc-12.5-t1 t2 the row shows abc, 12.5 formatted
        // by getChString, and t1; fewer than three parts or a non-numeric amount throws.
        var recordStr = _controller.model.recordList[index].Split("-");
        recordIteam.name.text = recordStr[0];
        recordIteam.num.text = GameHelper.getChString(decimal.Parse(recordStr[1]));
        var recordTime = recordStr[2].Split(" ");
        recordIteam.time.text = recordTime[0];
        recordIteam.lab_claim.text = GameHelper.getDesByKey("ww");
    }

    Coroutine m_Co;
    private bool canMove = false;

    IEnumerator MoveDowm()
    {
        while (true)
        {
            int len = list.Count;
            for (int i = 0; i < len; i++)
            {
                if (i < list.Count)
                {
                    float targetY = list[i].y - 110;
                    list[i].MoveTween(targetY);
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }

    protected override void OnShow(object args)
    {
        init_btn();
        marqueeRecord.btn_close.onClick.Add(closelayer);
    }

    private void closelayer()
    {
        CtrlCloseUI();
    }

    protected override void OnInitialize()
    {
    }
}

public static class CreatAnim
{
    public static void MoveTween(this ListItemBase obj, float targetY, Action action = null)
    {
        obj.TweenMove(new Vector2(obj.x, targetY), 0.5f).SetEase(EaseType.SineIn).OnComplete(() =>
        {
            // The check uses the target, not the current y: a row at 94 targets -16 and wraps to
            // 1048, while a row at 100 stops at -10 and wraps a tick later.
            if (targetY <= -16)
            {
                obj.y = 1048;
            }
        });
    }
}
