/*
 * Stages of a SISI test run, from None (0) to Finished.
 */
namespace Taltavex.Audiometer.Common
{
    public enum SISITestState
    {
        None,
        Initialization,
        WaitingForResponse,
        ResponseReceived,
        ResponseTimeout,
        Finished
    }
}
