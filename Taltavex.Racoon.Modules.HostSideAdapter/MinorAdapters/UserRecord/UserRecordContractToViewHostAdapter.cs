using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.AddIn.Pipeline;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.UserRecord
{
    /// <summary>
    /// Adapter, pres ktery je mozno zpristupnit kontrakt.
    /// 
    /// Preda kontrakt v konstruktoru a nasledne transparentne pouziva. Datove
    /// typy, ktere poskytuje, umi zpristupnit jako hostitelske view a je
    /// mozne je publikovat s vyuzitim kontraktu a view adapteru.
    /// </summary>
    class UserRecordContractToViewHostAdapter : IUserRecord
    {
        /// <summary>
        /// The contract is read on every property access; nothing is cached in the adapter.
        /// </summary>
        private IUserRecordContract _contract;
        private ContractHandle _handle;

        public UserRecordContractToViewHostAdapter(IUserRecordContract contract)
        {
            _contract = contract;
            // Preservation.
            _handle = new ContractHandle(contract);
        }

        public string FullName
        {
            get
            {
                return _contract.FullName;
            }
        }

        public string UserName
        {
            get
            {
                return _contract.UserName;
            }
        }

        /// <summary>
        /// Kontrakt nemohl odkazovat na vsechny tridy bez kruhove zavislosti.
        /// </summary>
        internal IUserRecordContract GetSourceContract()
        {
            // Used by the host adapter to unwrap this view instead of wrapping it again.
            return _contract;
        }
    }
}
