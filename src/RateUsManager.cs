/*
 * Holds two procedure queues: one runs when the game-start event fires, the other when the
 * exit-game message arrives. Init registers the listeners for both.
 */
using UnityEngine;

public class RateUsManager : ManagerBase
{
    private bool hasReturnedToMain;
    private ProcedureQueue startQueue = new ProcedureQueue();
    private ProcedureQueue backMainQueue = new ProcedureQueue();
    /// <summary>
    /// When a is false, no listeners exist until Init is called separately.
    /// </summary>
    public RateUsManager(bool a = true)
    {
        if (a)
        {
            Init();
        }
    }
    private void OnBackMainScene(object a)
    {
        hasReturnedToMain = true;
        backMainQueue.Run();
        // Clearing after Run means each queued procedure runs for one return only.
        backMainQueue.Clear();
    }
    private void OnGameStart(object a)
    {
        // An empty queue goes to OnStartQueueEmpty, which currently does nothing.
        if (startQueue.Count == 0)
        {
            OnStartQueueEmpty();
            return;
        }
        startQueue.Run();
        startQueue.Clear();
    }
    private void OnStartQueueEmpty()
    {
    }
    public override sealed void Init()
    {
        base.Init();
        RegisterListeners();
    }
    private void RegisterListeners()
    {
        EventDispatcher<AdEventGroup, uint, object>.Instance.AddOnceListener(GameEvents.Game_Start, new System.Action<object>(OnGameStart));
        EventDispatcher<GameEventGroup, uint, object>.Instance.AddListener(GameMessageIds.ExitGame, new System.Action<object>(OnBackMainScene));
    }
}
