/*
 * Coins and tickets are deducted, or only checked against the balance, through an event round
 * trip. Each static entry point takes a pooled ConsumeRequest, fills its id and amount lists, sets
 * isConsume and dispatches it under GameEvents.ConsumeResources. An instance whose Init has run
 * listens for that event. It compares the running totals of each kind with GameData.Coin and
 * GameData.Ticket, deducts only when every entry fits and isConsume is set, and reports the
 * outcome through the request's callback. The handler then clears the request and returns it to
 * the pool.
 */
using System;
using System.Collections.Generic;

public class ConsumeService : ManagerBase
{
    /// <summary>
    /// The handler recognises only these two ids. An entry with any other id never counts as
    /// covered, so the whole request reports false and nothing is deducted.
    /// </summary>
    private const int CoinItemId = 101;
    private const int TicketItemId = 102;

    /// <summary>
    /// Passing false skips Init, so this instance adds no listener for GameEvents.ConsumeResources
    /// and handles no requests until Init is called.
    /// </summary>
    public ConsumeService(bool initialize=true)
    {
        if (initialize)
        {
            Init();
        }
    }
    /// <summary>
    /// Like every Check method here, it forwards with isConsume false. The callback learns whether
    /// the balance covers all entries, and no balance changes.
    /// </summary>
    public static void CheckItemsDecimal(int[] itemId, decimal[] itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    public static void CheckItem(int[] itemId, int[] itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    public static void CheckItem(int[] itemId, decimal[] itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    public static void CheckItem(int itemId, int itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    public static void CheckItem(int itemId, decimal itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    /// <summary>
    /// The int amount widens to decimal in ConsumeRequest.Get, so this follows the same path as the
    /// single-id Consume overloads.
    /// </summary>
    public static void ConsumeSingle(int itemId, int itemNum, Action<bool> onCompleted = null, bool isConsume = true)
    {
        ConsumeRequest request = ConsumeRequest.Get(itemId, itemNum, onCompleted);
        request.isConsume = isConsume;
        EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.ConsumeResources, request);
    }
    /// <summary>
    /// itemNums must be at least as long as itemIds, because the loop indexes it by the itemIds
    /// count; any extra amounts are ignored. With isConsume false this only checks.
    /// </summary>
    public static void Consume(int[] itemIds, int[] itemNums, Action<bool> onCompleted = null, bool isConsume = true)
    {
        ConsumeRequest request = ConsumeRequest.Get();
        request.onfinish = onCompleted;
        for (int i = 0; i < itemIds.Length; i++)
        {
            request.AddConsume(itemIds[i], itemNums[i]);
        }
        request.isConsume = isConsume;
        EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.ConsumeResources, request);
    }
    public static void CheckItemDecimalValue(int itemId, decimal itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    public static void ConsumeItemsBatch(int[] itemIds, int[] itemNums, Action<bool> onCompleted = null, bool isConsume = true)
    {
        ConsumeRequest request = ConsumeRequest.Get();
        request.onfinish = onCompleted;
        for (int i = 0; i < itemIds.Length; i++)
        {
            request.AddConsume(itemIds[i], itemNums[i]);
        }
        request.isConsume = isConsume;
        EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.ConsumeResources, request);
    }
    /// <summary>
    /// base.Init runs before the listener is added.
    /// </summary>
    public sealed override void Init()
    {
        base.Init();
        RegisterListeners();
    }
    /// <summary>
    /// The first pass counts in index the entries whose running total of their kind fits the
    /// current balance. The second pass deducts only when that count equals the number of entries.
    /// An empty request gives 0 == 0, so it reports true and changes nothing.
    /// </summary>
    private void OnConsumeResources(object a)
    {
        ConsumeRequest request = (ConsumeRequest)a; int index = 0; decimal coinNeed = 0, ticketNeed = 0;
        for (int i = 0; i < request.ItemId.Count; i++)
        {
            int itemId = request.ItemId[i];
            decimal itemValue = request.ItemVal[i];
            // Ids other than 101 and 102 match no case, which leaves index short of the entry
            // count.
            switch (itemId)
            {
                case CoinItemId:
                    {
                        // Each entry is compared, together with the entries of its kind before
                        // it, against the balance. Two coin entries of 60 fail against 100 coins.
                        coinNeed += itemValue;
                        if (coinNeed <= GameData.Coin.Value)
                        {
                            index++;
                        }
                        else
                        {
                            // The tip is shown once per entry that overruns, in check mode as
                            // well. For example, coin entries of 60, 30 and 20 against 100 coins
                            // show it once: the running totals are 60, 90 and then 110, so only
                            // the third entry overruns.
                            GameHelper.ShowTips("No enough", true);
                        }
                        break;
                    }
                case TicketItemId:
                    {
                        ticketNeed += itemValue;
                        if (ticketNeed <= GameData.Ticket.Value)
                        {
                            index++;
                        }
                        else
                        {
                            GameHelper.ShowTips("No enough", true);
                        }
                        break;
                    }
            }
        }
        // A failed check never deducts anything, because index must match every entry before the
        // second loop runs.
        if (request.isConsume)
        {
            if (index == request.ItemId.Count)
            {
                for (int i = 0; i < request.ItemId.Count; i++)
                {
                    int itemId = request.ItemId[i];
                    decimal itemValue = request.ItemVal[i];
                    switch (itemId)
                    {
                        case CoinItemId:
                            {
                                // The balance is checked again before each deduction. The first
                                // loop counted the entries together, so each one still fits.
                                if (itemValue <= GameData.Coin.Value)
                                {
                                    // The coin amount is truncated toward zero before subtraction,
                                    // so an entry of 2.7 takes 2 coins even though it was checked
                                    // as 2.7. Ticket amounts are subtracted in full.
                                    GameData.Coin.Value -= (int)itemValue;
                                }
                                break;
                            }
                        case TicketItemId:
                            {
                                if (itemValue <= GameData.Ticket.Value)
                                {
                                    GameData.Ticket.Value -= itemValue;
                                }
                                break;
                            }
                    }
                }
                // The callback runs after all deductions, so it sees the updated balances.
                request.onfinish?.Invoke(true);
            }
            else
            {
                request.onfinish?.Invoke(false);
            }
        }
        else
        {
            // In check mode the callback gets the same all-entries-fit result that consume mode
            // uses to decide whether to deduct.
            request.onfinish?.Invoke(index == request.ItemId.Count);
        }


        // After this call the lists are empty, isConsume is true again and the request is back in
        // the pool, so neither the caller nor the callback should keep using it.
        request.Release();
    }
    private void RegisterListeners()
    {
        // Each instance that runs Init adds its own listener for this event.
        EventDispatcher<AdEventGroup, uint, object>.Instance.AddListener(GameEvents.ConsumeResources, new Action<object>(OnConsumeResources));
    }
    public static void Consume(int itemId, int itemNum, Action<bool> onCompleted = null, bool isConsume = true)
    {

        ConsumeRequest request = ConsumeRequest.Get(itemId, itemNum, onCompleted);

        request.isConsume = isConsume;

        EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.ConsumeResources, request);
    }
    public static void Consume(int itemId, decimal itemNum, Action<bool> onCompleted = null, bool isConsume = true)
    {
        ConsumeRequest request = ConsumeRequest.Get(itemId, itemNum, onCompleted);

        request.isConsume = isConsume;

        EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.ConsumeResources, request);
    }
    /// <summary>
    /// Decimal array form of the batch call. It has the same length precondition as the int array
    /// form and mirrors it apart from the amount type.
    /// </summary>
    public static void Consume(int[] itemIds, decimal[] itemNums, Action<bool> onCompleted = null, bool isConsume = true)
    {
        ConsumeRequest request = ConsumeRequest.Get();
        request.onfinish = onCompleted;
        for (int i = 0; i < itemIds.Length; i++)
        {
            request.AddConsume(itemIds[i], itemNums[i]);
        }
        request.isConsume = isConsume;
        EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.ConsumeResources, request);
    }
    public static void CheckDecimalBatch(int[] itemId, decimal[] itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    public static void CheckDecimalItems(int[] itemId, decimal[] itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    public static void CheckIntItem(int itemId, int itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    public static void CheckItemsArrays(int[] itemId, decimal[] itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    public static void CheckIntItems(int[] itemId, int[] itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    public static void CheckSingleItem(int itemId, int itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    public static void CheckSingleCount(int itemId, int itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    public static void CheckItemCount(int itemId, int itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    public static void CheckDecimalItem(int itemId, decimal itemNum, Action<bool> onCompleted = null)
    {
        Consume(itemId, itemNum, onCompleted, false);
    }
    public static void ConsumeOneItem(int itemId, int itemNum, Action<bool> onCompleted = null, bool isConsume = true)
    {
        ConsumeRequest request = ConsumeRequest.Get(itemId, itemNum, onCompleted);

        request.isConsume = isConsume;

        EventDispatcher<AdEventGroup, uint, object>.Instance.Dispatch(GameEvents.ConsumeResources, request);

    }
}
/// <summary>
/// A pooled, reusable set of item id and amount pairs, with a completion callback and a
/// consume-or-check flag. ItemId and ItemVal are parallel: index i of one belongs with index i of
/// the other.
/// </summary>
public class ConsumeRequest
{
    /// <summary>
    /// Shared by every Get and release method, so an instance handed back may be reused by a later
    /// request.
    /// </summary>
    private static ObjectPool2<ConsumeRequest> pool=new ObjectPool2<ConsumeRequest>();
    public System.Action<bool> onfinish;
    public List<int> ItemId = new List<int>();
    public List<decimal> ItemVal = new List<decimal>();
    /// <summary>
    /// Defaults to true, and each release path resets it to true. A request from the pool therefore
    /// deducts unless the caller sets this to false.
    /// </summary>
    public bool isConsume = true;
    /// <summary>
    /// Recycle, ReturnToPool and Release do the same reset: they clear both lists, set isConsume to
    /// true, drop the callback and hand the instance back to the pool.
    /// </summary>
    public void Recycle()
    {
        ItemId.Clear();
        ItemVal.Clear();
        isConsume = true;
        onfinish = null;
        pool.Release(this);
    }
    public void ReturnToPool()
    {
        ItemId.Clear();
        ItemVal.Clear();
        isConsume = true;
        onfinish = null;
        pool.Release(this);
    }
    /// <summary>
    /// Takes a pooled instance and adds one entry. It relies on the release methods having cleared
    /// the lists before the instance went back to the pool.
    /// </summary>
    public static ConsumeRequest Get(int id, decimal sum, Action<bool> finish = null)
    {
        ConsumeRequest c = pool.Get();
        c.AddConsume(id, sum);
        c.onfinish = finish;
        return c;
    }
   
    public static ConsumeRequest Get(int id, decimal sum)
    {
        return Get(id,sum,null);
    }
    public static ConsumeRequest Get()
    {
        return pool.Get();
    }
    public void Release()
    {
        ItemId.Clear();
        ItemVal.Clear();
        isConsume = true;
        onfinish = null;
        pool.Release(this);
    }
    /// <summary>
    /// Appends to both lists together to keep them the same length. AddConsumeEntry, AddEntry and
    /// AppendEntry do the same.
    /// </summary>
    public void AddConsume(int id, decimal sum)
    {
        ItemId.Add(id); ItemVal.Add(sum);
    }
    public void AddConsumeEntry(int id, decimal sum)
    {
        ItemId.Add(id); ItemVal.Add(sum);
    }
    public void AddEntry(int id, decimal sum)
    {
        ItemId.Add(id); ItemVal.Add(sum);
    }
    public void AppendEntry(int id, decimal sum)
    {
        ItemId.Add(id); ItemVal.Add(sum);
    }
    public static ConsumeRequest GetWithSum(int id, decimal sum)
    {
        return Get(id, sum);
    }
    public static ConsumeRequest GetBySum(int id, decimal sum)
    {
        return Get(id, sum);
    }
    public static ConsumeRequest GetFromPool()
    {
        return pool.Get();
    }
}
