/*
 * How frequency changes: no change, wrap or butterfly, numbered from 1.
 */
namespace Taltavex.Audiometer.Common
{
    public enum FrequencyChangeMode
    {
        NoChange = 1,
        Wrap,
        Butterfly
    }
}
