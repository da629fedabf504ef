/*
 * Stimulus kinds; None is 0, so a default value means no stimulus.
 */
namespace Taltavex.Audiometer.Common
{
    public enum Stimulus
    {
        None,
        Tone,
        Warble,
        NarrowbandNoise,
        WhiteNoise,
        PinkNoise,
        Speech,
        LineInput
    }
}
