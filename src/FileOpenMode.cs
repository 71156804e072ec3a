/// <summary>
/// Three open modes, with Read as 0 and therefore the default value.
/// </summary>
public enum FileOpenMode
{
    Read = 0,
    Write = 1,
    Append = 2,
}
