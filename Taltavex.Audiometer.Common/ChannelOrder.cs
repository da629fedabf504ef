/*
 * Order of the left and right channels; LeftRight is 1.
 */
namespace Taltavex.Audiometer.Common
{
    public enum ChannelOrder
    {
        LeftRight = 1,
        RightLeft
    }
}
