using System.Collections.Generic;

/// <summary>
/// One saving-pot order of SaveData2.saveingpot_history, made from a makeup_2 row: it fills from
/// ads (needShowAni) until its amount, then goes through the payout steps of its status.
/// </summary>
public class SavingPotEntry
{
    public int tableId;
    public float amount;
    public string amountStr;
    public string orderID;
    public PotStatus status;
    public bool needShowAni;
    // When the filling pot's balance is cleared (unix seconds, 0 = never).
    public long clear_time;
    public float H5Time;
    // The pot screen opened by itself once the balance passed the amount.
    public bool auto_show;
    public int videoCount;
    public int inlineInitNum;
    public int inlineNum;
    public long order_time;
    public int WatchVideoSpeedNum;
    public int loginSpeedNum;
    public int activeSpeedNum;
    public int activeMinute;
    public List<CouponItem> rdData;
    public CouponItem lastRdData;

    public string GetAmountStr() => amountStr;

    public void SetStatus(PotStatus value) => status = value;
}
