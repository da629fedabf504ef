/*
 * Scope of a delete: a point, a curve, one side's curves, or the whole audiogram.
 */
namespace Taltavex.Audiometer.Common
{
    public enum DeleteTarget
    {
        Point = 1,
        Curve,
        LeftCurves,
        RightCurves,
        BinauralCurves,
        WholeAudiogram
    }
}
