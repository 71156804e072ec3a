/*
 * Keeps pending tips in a first-in, first-out queue for TipsUI.
 */
using System.Collections.Generic;

public class TipsQueueModel : ModelBase
{
    private Queue<TipsData> mQueue = new Queue<TipsData>();

    protected override void OnUnloadModel()
    {
    }

    protected override void OnLoadModel()
    {
    }

    public TipsData GetTips()
    {
        if (mQueue.Count <= 0) return null;
        return mQueue.Dequeue();
    }

    public void AddTips(TipsData joastData)
    {
        // A tip that arrives while one is already waiting is dropped, so the queue holds at most
        // one.
        if (mQueue.Count > 0)
        {
            return;
        }

        mQueue.Enqueue(joastData);
    }
}
