/*
 * Ear of a test; Binaural is 4, the same value as EarSelection.Binaural.
 */
namespace Taltavex.Audiometer.Common
{
    public enum Ear
    {
        Left = 1,
        Right,
        Binaural = 4
    }
}
