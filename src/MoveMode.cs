/// <summary>
/// Serialized by index, so keep Straight at zero.
/// </summary>
public enum MoveMode
{
    //’¼üˆÚ“®
    Straight,
    //qÛø©Ş°ÄŞˆÚ“®
    SinCurve
}
