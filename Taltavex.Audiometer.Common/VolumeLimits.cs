/*
 * Integer constants: tone volume runs from -10 to 130, and the start point is 0.
 */
namespace Taltavex.Audiometer.Common
{
    public static class VolumeLimits
    {
        public const int ToneMinimum = -10;
        public const int ToneMaximum = 130;
        public const int StartPoint = 0;
    }
}
