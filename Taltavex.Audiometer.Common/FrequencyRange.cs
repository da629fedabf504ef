/*
 * Frequency span: standard, high or full; Standard is 1.
 */
namespace Taltavex.Audiometer.Common
{
    public enum FrequencyRange
    {
        Standard = 1,
        High,
        Full
    }
}
