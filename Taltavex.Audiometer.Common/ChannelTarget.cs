/*
 * Addresses a channel by side, by priority, or by display position.
 */
namespace Taltavex.Audiometer.Common
{
    public enum ChannelTarget
    {
        Left = 1,
        Right,
        Primary,
        Secondary,
        DisplayedOnLeft,
        DisplayedOnRight
    }
}
