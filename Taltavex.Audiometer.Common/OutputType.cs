/*
 * Output types: three air kinds, bone and free field, numbered from 1.
 */
namespace Taltavex.Audiometer.Common
{
    public enum OutputType
    {
        AirHeadphones = 1,
        AirInsert,
        AirHighFrequency,
        Bone,
        FreeField
    }
}
