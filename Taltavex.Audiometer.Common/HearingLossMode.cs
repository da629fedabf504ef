/*
 * Hearing loss mode choices, numbered from 0 with CPT_AMA.
 */
namespace Taltavex.Audiometer.Common
{
    public enum HearingLossMode
    {
        CPT_AMA = 0,
        Fowler,
        Spanish
    }
}
