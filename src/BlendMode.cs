/// <summary>
/// Thirteen blend modes valued 0 through 12 with no gaps, each value naming one member.
/// </summary>
public enum BlendMode
{
    Normal = 0,
    None = 1,
    Add = 2,
    Multiply = 3,
    Screen = 4,
    Erase = 5,
    Mask = 6,
    Below = 7,
    Off = 8,
    One_OneMinusSrcAlpha = 9,
    Custom1 = 10,
    Custom2 = 11,
    Custom3 = 12,
}
