/*
 * Device states, from no driver through not connected and ready to loading.
 */
namespace Taltavex.Audiometer.Common
{
    public enum DeviceState
    {
        NoDriver = 1,
        NotConnected,
        Ready,
        Loading
    }
}
