/// <summary>
/// Ten steps numbered 0 to 9, so numeric comparison follows declared order.
/// </summary>
public enum FunnelStep
{
    Bootstrap = 0,
    AfSend = 1,
    AfRecv = 2,
    LoginSend = 3,
    LoginRecv = 4,
    LoadBegin = 5,
    LoadFinish = 6,
    EnterButtonShow = 7,
    EnterButtonClick = 8,
    EnterHall = 9,
}
