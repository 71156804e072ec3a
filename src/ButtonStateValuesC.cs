/*
 * Defines the button state numbers 0 to 3 twice, as constants and as instance fields that match
 * them; the up field relies on the default 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonStateValuesC {
    public int _Button_up;
    public const int Button_up = 0;
    public const int Button_down = 1;
    public const int Button_over = 2;
    public const int Button_selectedOver = 3;
    public int _Button_down = 1;
    public int _Button_over = 2;
    public int _Button_selectedOver = 3;
    public ButtonStateValuesC()
    {
    }
}
