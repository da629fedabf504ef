/*
 * Enumerates two license editions, Trial_Days and Runtime_Minutes, with default values zero and
 * one.
 */
namespace Taltavex.Audiometer.Licensing
{
    enum LicenseEdition
    {
        Trial_Days,
        Runtime_Minutes,
    }
}
