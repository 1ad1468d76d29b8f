/// <summary>
/// Random must stay last so the four corners keep values 0 to 3.
/// </summary>
public enum TransitionStartCorner
{
    /// <summary>
    /// ¶ã‚©‚ç‚Ì‚Ä‚ñ‚ñˆÚ“®
    /// </summary>
    TopLeft,

    /// <summary>
    /// ‰Eã
    ///</summary>
    TopRight,

    /// <summary>
    /// ¶–‚©‚ç~
    ///</summary>
    BottomLeft,

    /// <summary>
    /// ‰Eº
    ///</summary>
    BottomRight,

    /// <summary>
    /// ã‚É‘g‚İ‚ªç‚é‚½‚ßA‚±‚Ì—£’e‚Ìİ’èB‚Ç‚ê‚©«‚Ä
    ///</summary>
    Random
}
