//---------------------------------------------------
// ƒAƒjƒ[ƒVƒ‡ƒ“ê—p
//---------------------------------------------------
public interface IAnimation
{
    /// <summary>
    /// Runs the implementer's animation; takes no input and returns nothing.
    /// </summary>
    void Animation();
}
