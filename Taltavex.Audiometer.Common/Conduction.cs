/*
 * Conduction path of the sound: air, bone or free field, numbered from 1.
 */
namespace Taltavex.Audiometer.Common
{
    public enum Conduction
    {
        Air = 1,
        Bone,
        FreeField
    }
}
