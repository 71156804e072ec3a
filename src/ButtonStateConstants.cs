/// <summary>
/// Four button state values, 0 to 3, each held both as an instance field and as a constant with the
/// same value.
/// </summary>
public class ButtonStateConstants
{
    public int _Button_up = 0;
    public int _Button_down = 1;
    public int _Button_over = 2;
    public int _Button_selectedOver = 3;
    public const int Button_up = 0;
    public const int Button_down = 1;
    public const int Button_over = 2;
    public const int Button_selectedOver = 3;
}
