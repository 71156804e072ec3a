/// <summary>
/// The same four button state values, 0 to 3, as instance fields and as equal constants. Changing a
/// field does not change its constant.
/// </summary>
public class ButtonStateValues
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
