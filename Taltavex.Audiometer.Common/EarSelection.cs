/*
 * Ear flags: each combined member is the sum of Left 1, Right 2 and Binaural 4, so All is 7.
 */
namespace Taltavex.Audiometer.Common
{
    public enum EarSelection
    {
        None = 0,
        Left = 1,
        Right = 2,
        Binaural = 4,
        LeftAndBinaural = 5,
        RightAndBinaural = 6,
        LeftAndRight = 3,
        All = 7
    }
}
