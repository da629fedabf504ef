/*
 * Exposes a host-side IActionRecord as an IActionRecordContract so that it can be handed across
 * the add-in boundary. Every member forwards to the wrapped view at call time. The session data
 * type is converted to its contract form by DataTypeHostAdapter on each read.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.AddIn.Pipeline;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.DataType;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.ActionRecord
{
    /// <summary>
    /// Deriving from ContractBase supplies the IContract lifetime and remoting support that a
    /// contract needs, so this class only has to forward calls.
    /// </summary>
    public class ActionRecordViewToContractHostAdapter : ContractBase, IActionRecordContract
    {
        private IActionRecord _view;

        public ActionRecordViewToContractHostAdapter(IActionRecord view)
        {
            // Preservation.
            _view = view;
        }

        public int ID
        {
            get
            {
                return _view.ID;
            }
        }

        public DateTime CreatedAt
        {
            get
            {
                return _view.CreatedAt;
            }
        }

        public DateTime ModifiedAt
        {
            get
            {
                return _view.ModifiedAt;
            }
        }

        public IDataTypeContract SessionDataType
        {
            get
            {
                // If the view's data type is itself a contract-to-view adapter, its original
                // contract is returned. Otherwise a new contract wrapper is created on every read.
                return DataTypeHostAdapter.ViewToContractAdapter(_view.SessionDataType);
            }
        }

        public byte[] SessionData
        {
            get
            {
                return _view.SessionData;
            }
        }

        public byte[] UserSettings
        {
            get
            {
                return _view.UserSettings;
            }
        }

        /// <summary>
        /// Kontrakt nemohl odkazovat na vsechny tridy bez kruhove zavislosti.
        /// </summary>
        internal IActionRecord GetSourceView()
        {
            return _view;
        }
    }
}
