/*
 * Chooses whether a display keeps a fixed aspect ratio or stretches; Fixed is 1.
 */
namespace Taltavex.Audiometer.Common
{
    public enum AspectRatio
    {
        Fixed = 1,
        Stretch
    }
}
