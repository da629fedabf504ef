/*
 * Role of the secondary channel: silent, mask or binaural.
 */
namespace Taltavex.Audiometer.Common
{
    public enum SecondaryChannelMode
    {
        Silent = 1,
        Mask,
        Binaural
    }
}
