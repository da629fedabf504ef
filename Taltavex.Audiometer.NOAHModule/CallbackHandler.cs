/*
 * Both host queries return false unconditionally, so disconnecting and switching patients are
 * always declined.
 */
using Himsa.Noah.Modules;

namespace Taltavex.Audiometer.NOAHModule
{
    public class CallbackHandler : ICallbackHandler
    {
        #region Implementation of ICallbackHandler

        public bool AcceptToDisconnect()
        {
            return false;
        }

        public bool CanSwitchPatient()
        {
            return false;
        }

        #endregion
    }
}
