/*
 * Test goal: threshold, MCL or UCL, numbered from 1.
 */
namespace Taltavex.Audiometer.Common
{
    public enum TestType
    {
        Threshold = 1,
        MCL,
        UCL
    }
}
