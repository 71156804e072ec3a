// ReSharper disable once CheckNamespace
public class ButtonStates {
    /// <summary>
    /// Left at the default 0, which equals Button_up, just as each instance field below starts
    /// equal to its same-named constant.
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
