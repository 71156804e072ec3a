/// <summary>
/// Four item kinds valued 0 to 3; Label is the default value.
/// </summary>
public enum GMItemType
{
    Label = 0,
    Button = 1,
    InputField = 2,
    Separator = 3,
}
