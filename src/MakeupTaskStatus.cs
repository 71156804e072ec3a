/// <summary>
/// Step of an exchange order (ExchangeOrder.status): Level waits for levels, Task for ads, Inline is
/// the payout queue.
/// </summary>
public enum MakeupTaskStatus
{
    None,
    Task,
    Inline,
    Level,
}
