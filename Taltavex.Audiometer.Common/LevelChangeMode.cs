/*
 * How a level changes: no change, relative or absolute.
 */
namespace Taltavex.Audiometer.Common
{
    public enum LevelChangeMode
    {
        NoChange = 1,
        Relative,
        Absolute
    }
}
