/*
 * Holds button state indices as constants 0 to 3, with instance copies set to the same values;
 * _Button_up is 0 through the int default.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonStateValues2 {
    public int _Button_up;
    public const int Button_up = 0;
    public const int Button_down = 1;
    public const int Button_over = 2;
    public const int Button_selectedOver = 3;
    public int _Button_down = 1;
    public int _Button_over = 2;
    public int _Button_selectedOver = 3;
    public ButtonStateValues2()
    {
    }
}
