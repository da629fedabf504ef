/*
 * How audiograms are shown: single, both or overlaid, numbered from 1.
 */
namespace Taltavex.Audiometer.Common
{
    public enum AudiogramDisplayMode
    {
        Single = 1,
        Both,
        Overlay
    }
}
