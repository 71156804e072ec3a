/// <summary>
/// Button state indexes 0 to 3, declared once as constants and once as instance fields that begin
/// with equal values.
/// </summary>
public class ButtonStates2 {
    public int _Button_up;
    public int _Button_down = 1;
    public int _Button_over = 2;
    public int _Button_selectedOver = 3;
    public const int Button_up = 0;
    public const int Button_down = 1;
    public const int Button_over = 2;
    public const int Button_selectedOver = 3;
}
