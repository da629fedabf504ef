/*
 * Tone line style: Normal (1) or Prinout (2).
 */
namespace Taltavex.Audiometer.Common
{
    public enum ToneLineStyle
    {
        Normal = 1,
        Prinout
    }
}
