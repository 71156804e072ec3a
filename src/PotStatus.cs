/// <summary>
/// Five statuses numbered 0 to 4, with None as the default value.
/// </summary>
public enum PotStatus
{
    None = 0,
    Task = 1,
    Inline = 2,
    ticket = 3,
    code = 4,
}
