/// <summary>
/// Four load outcomes; None is 0, so an unset field reads None.
/// </summary>
public enum ConfigLoadResult
{
    None = 0,
    Failed = 1,
    JsonEmptyError = 2,
    Successful = 3,
}
