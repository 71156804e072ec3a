/*
 * Holds index constants for two two-state sets, win/lose (0 lose, 1 win) and gift switch (0 a, 1
 * b), plus instance copies; the lose and a copies are 0 by default.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WinLoseValues {
    public int _Win_lose_lose;
    public int _Switchgift_a;
    public const int Win_lose_lose = 0;
    public const int Win_lose_win = 1;
    public const int Switchgift_a = 0;
    public const int Switchgift_b = 1;
    public int _Win_lose_win = 1;
    public int _Switchgift_b = 1;
    public WinLoseValues()
    {
    }
}
