/*
 * Selects the unit for layout sizes: density-independent pixels or raw pixels.
 */
namespace NendUnityPlugin.Layout
{
    public enum ComplexUnit
    {
        DIP,
        PX,
    }
}
