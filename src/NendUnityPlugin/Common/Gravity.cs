namespace NendUnityPlugin.Common
{
    /// <summary>
    /// Values are distinct powers of two, so they can be combined with bitwise OR. For example, TOP
    /// | RIGHT gives 6.
    /// </summary>
    public enum Gravity
    {
        LEFT = 1,               // 画面左側
        TOP = 2,                // 画面上側
        RIGHT = 4,              // 画面右側
        BOTTOM = 8,             // 画面下側
        CENTER_VERTICAL = 16,   // 画面中央側（垂直）
        CENTER_HORIZONTAL = 32, // 画面中央側（水平）
    }
}
