/*
 * Wideband noise kind: white noise (0) or TEN noise (1).
 */
namespace Taltavex.Audiometer.Common
{
    public enum WidebandNoiseMode
    {
        WhiteNoise = 0,
        TENNoise
    }
}
