/*
 * Names of sound properties: output, stimulus, volume, enabled state, pulse and impulse.
 */
namespace Taltavex.Audiometer.Common
{
    public enum SoundPropertyName
    {
        Output,
        Stimulus,
        Volume,
        EnabledState,
        Pulse,
        Impulse
    }
}
