using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The saving pot: its orders (SaveData2.saveingpot_history, one per makeup_2 row in turn) and the
/// balance they fill (saveingpot_ch), which is cleared when the filling order's time runs out.
/// </summary>
public static class SavingPotManager
{
    // The first order, when there is none yet.
    public static void CheckSaveingPot()
    {
        if (SaveManager.GetSaveObject().saveingpot_history.Count == 0)
        {
            CreatSaveingPotItem();
        }
    }

    /// <summary>
    /// Adds the order of the next makeup_2 row; after the last row nothing is added.
    /// </summary>
    public static void CreatSaveingPotItem()
    {
        List<SavingPotEntry> history = SaveManager.GetSaveObject().saveingpot_history;
        int lastId = history.Count > 0 ? history[history.Count - 1].tableId : 0;
        Makeup2Config config = ConfigManager.GetConfig<Makeup2Config>().FirstOrDefault(c => c.id > lastId);
        if (config == null)
        {
            return;
        }
        history.Add(new SavingPotEntry
        {
            tableId = config.id,
            amount = config.item_need,
            amountStr = GameHelper.Get102Str(config.item_need),
            orderID = GameHelper.GetRandomNum(8),
            needShowAni = true,
            clear_time = ClearTime(config),
        });
        SaveManager.SaveDataFunc();
    }

    /// <summary>
    /// When the filling order's time has run out, the balance is cleared and a new period starts.
    /// Returns whether it was cleared.
    /// </summary>
    public static bool TestingClearTime()
    {
        SaveData2 save = SaveManager.GetSaveObject();
        SavingPotEntry entry = save.saveingpot_history.LastOrDefault();
        if (entry == null || !entry.needShowAni || entry.clear_time == 0 || entry.clear_time > GameHelper.GetNowTime())
        {
            return false;
        }
        save.saveingpot_ch = 0f;
        save.last_saveingpot_ch = 0f;
        entry.clear_time = ClearTime(MakeupLookup2.GetData(entry.tableId));
        SaveManager.SaveDataFunc();
        return true;
    }

    /// <summary>
    /// After a config load the orders take the amounts of the current rows (and the currency of the
    /// current exchange rate).
    /// </summary>
    public static void ResetHistory()
    {
        foreach (SavingPotEntry entry in SaveManager.GetSaveObject().saveingpot_history)
        {
            Makeup2Config config = MakeupLookup2.GetData(entry.tableId);
            if (config != null)
            {
                entry.amount = config.item_need;
                entry.amountStr = GameHelper.Get102Str(config.item_need);
            }
        }
        SaveManager.SaveDataFunc();
    }

    // A pot amount in the player's currency.
    public static string getChNumber(float num) => Math.Round((decimal)num * (decimal)GameHelper.GetExchangeRateVo().Multi, 2).ToString("0.##");

    // Reset_time is in hours; 0 keeps the balance for good.
    private static long ClearTime(Makeup2Config config) => config == null || config.Reset_time <= 0 ? 0 : GameHelper.GetNowTime() + config.Reset_time * 3600L;
}
