// ReSharper disable once CheckNamespace
public class ButtonVisualStates {
    /// <summary>
    /// Defaults to 0, equal to Button_up; the other instance fields are initialized to 1, 2 and 3,
    /// the values of their constants.
    /// </summary>
    public int _Button_up;

    public const int Button_up = 0;
    public const int Button_down = 1;
    public const int Button_over = 2;
    public const int Button_selectedOver = 3;
    public int _Button_down = 1;
    public int _Button_over = 2;
    public int _Button_selectedOver = 3;
}
