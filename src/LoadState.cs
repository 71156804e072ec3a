/// <summary>
/// Four load states; None is 0, and Exception, valued 3, is the last.
/// </summary>
public enum LoadState
{
    None = 0,
    Downloading = 1,
    Complete = 2,
    Exception = 3,
}
