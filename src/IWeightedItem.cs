/// <summary>
/// Contract that exposes a read-only integer SerialNumber on each implementing item.
/// </summary>
public interface IWeightedItem
{
    int SerialNumber { get; }
}
