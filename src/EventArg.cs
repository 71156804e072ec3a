/// <summary>
/// The old and new value of a changed saved value (GameData's change events).
/// </summary>
public class EventArg<T>
{
    public T oldValue;
    public T newValue;
}
