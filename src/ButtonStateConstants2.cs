/// <summary>
/// Names the four button states as the integers 0 to 3, each both as a constant and as an instance
/// field holding the same value.
/// </summary>
public class ButtonStateConstants2
{
    public const int Button_up = 0;
    public int _Button_up = 0;
    public const int Button_down = 1;
    public int _Button_down = 1;
    public const int Button_over = 2;
    public int _Button_over = 2;
    public const int Button_selectedOver = 3;
    public int _Button_selectedOver = 3;
}
