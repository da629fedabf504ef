/*
 * Direction for copying audiogram data between the left and right sides.
 */
namespace Taltavex.Audiometer.Common
{
    public enum AudiogramCopyDirection
    {
        LeftToRight = 1,
        RightToLeft
    }
}
