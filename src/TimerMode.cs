//----------------------------------------------------
// ƒ^ƒCƒ€‚Ì‰ÁZŒ¸Z
//----------------------------------------------------
public enum TimerMode
{
    /// <summary>
    /// Direction a timer runs in: counting up or counting down.
    /// </summary>
    COUNTUP, //‰ÁZ
    COUNTDOWN //Œ¸Z
}
