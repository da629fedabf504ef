/*
 * Presents a contract-side action record to host code as an IActionRecord. Each property reads the
 * wrapped contract on every access, so nothing is cached and the values reflect the contract at
 * the time of the call. The session data type is adapted again on each read through
 * DataTypeHostAdapter. The ContractHandle taken in the constructor keeps the contract alive for as
 * long as this adapter exists.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.AddIn.Pipeline;
using Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.DataType;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.ActionRecord
{
    public class ActionRecordContractToViewHostAdapter : IActionRecord
    {
        private IActionRecordContract _contract;
        /// <summary>
        /// This field is kept for its lifetime effect. It holds a lifetime token on the contract,
        /// and letting it go could allow the contract to be released while this adapter still
        /// forwards calls to it.
        /// </summary>
        private ContractHandle _handle;

        public ActionRecordContractToViewHostAdapter(IActionRecordContract contract)
        {
            //preservation
            _contract = contract;
            _handle = new ContractHandle(contract);
        }

        public int ID
        {
            get
            {
                return _contract.ID;
            }
        }

        public DateTime CreatedAt
        {
            get
            {
                return _contract.CreatedAt;
            }
        }

        public DateTime ModifiedAt
        {
            get
            {
                return _contract.ModifiedAt;
            }
        }

        public IDataType SessionDataType
        {
            get
            {
                return DataTypeHostAdapter.ContractToViewAdapter(_contract.SessionDataType);
            }
        }

        public byte[] SessionData
        {
            get
            {
                return _contract.SessionData;
            }
        }

        public byte[] UserSettings
        {
            get
            {
                return _contract.UserSettings;
            }
        }

        /// <summary>
        /// Kontrakt nemohl odkazovat na vsechny tridy bez kruhove zavislosti.
        /// </summary>
        internal IActionRecordContract GetSourceContract()
        {
            return _contract;
        }
    }
}
