/*
 * Names the per-channel actions: start or stop playback, step intensity, switch channel, pick an
 * output type or stimulus, and toggle pulse, impulse or gap. No value is set explicitly, so
 * numbering starts at zero.
 */
namespace Taltavex.Audiometer.Common.Commands
{
    public enum ChannelCommandName
    {
        StartPlaying,
        StopPlaying,
        StepIntensityUp,
        StepIntensityDown,
        SwitchChannel,
        SwitchOutputTypeAirHeadphones,
        SwitchOutputTypeAirInsert,
        SwitchOutputTypeAirHighFrequency,
        SwitchOutputTypeBone,
        SwitchOutputTypeFreeField,
        SwitchStimulusTone,
        SwitchStimulusWarble,
        SwitchStimulusNarrowbandNoise,
        SwitchStimulusWhiteNoise,
        SwitchStimulusPinkNoise,
        TogglePulse,
        ToggleImpulse,
        ToggleGap,
    }
}
