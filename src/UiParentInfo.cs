/// <summary>
/// Pairs a parent UI component with an integer index in one object.
/// </summary>
public class UiParentInfo
{
    public UiComponent parent;
    public int index;

    public UiParentInfo()
    {

    }
}
