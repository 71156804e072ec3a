using System;
using System.Collections.Generic;

/// <summary>
/// Steps run one after the other (RateUsManager's start and back-to-lobby steps).
/// </summary>
public class ProcedureQueue
{
    private readonly Queue<Action> steps = new Queue<Action>();

    public int Count => steps.Count;

    public void Clear() => steps.Clear();

    public void Run()
    {
        while (steps.Count > 0)
        {
            steps.Dequeue()?.Invoke();
        }
    }
}
