/*
 * Exposes a host IDataType as an IDataTypeContract. Reads and writes of Format and Version go
 * straight to the view, so a setter called from the add-in side changes the host's object. The
 * ContractBase base class supplies the contract lifetime handling.
 */
using System;
using Taltavex.Racoon.Modules.Contract.Contracts;
using Taltavex.Racoon.Modules.HostView.Contracts;
using System.AddIn.Pipeline;
using System.Runtime.Remoting;

namespace Taltavex.Racoon.Modules.HostSideAdapter.MinorAdapters.DataType
{
    public class DataTypeViewToContractAdapter : ContractBase, IDataTypeContract
    {
        private IDataType _view;

        public DataTypeViewToContractAdapter(IDataType view)
        {
            _view = view;
        }

        public int Format
        {
            get
            {
                return _view.Format;
            }
            set
            {
                _view.Format = value;
            }
        }

        public int Version
        {
            get
            {
                return _view.Version;
            }
            set
            {
                _view.Version = value;
            }
        }

        /// <summary>
        /// Lets DataTypeHostAdapter return the original view when this adapter comes back across
        /// the boundary.
        /// </summary>
        internal IDataType GetSourceView()
        {
            return _view;
        }
    }
}
