using System;
using System.ComponentModel;

namespace Taltavex.Racoon.Modules.HostView.Contracts
{
    /// <summary>
    /// Allow the expose the any error which was happnes and the task id.
    /// </summary>
    public sealed class ResourceOperationCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Success path: the error is null and cancelled is false, so reading these results never
        /// throws; the task id becomes UserState.
        /// </summary>
        public ResourceOperationCompletedEventArgs(Guid taskId, IResourceRecord resourceRecord, Int32 resourceId)
            : base(null, false, taskId)
        {
            ResourceRecord = resourceRecord;
            ResourceID = resourceId;
        }


        /// <summary>
        /// Failure path: leaves ResourceRecord null and ResourceID zero; base getters rethrow the
        /// error.
        /// </summary>
        public ResourceOperationCompletedEventArgs(Guid taskId, Exception error)
            : base(error, false, taskId)
        {
        }

        /// <summary>
        /// Gets or sets the resource records.
        /// </summary>
        /// <value>The resource records.</value>
        public IResourceRecord ResourceRecord { get; private set; }

        /// <summary>
        /// Gets or sets the resource ID.
        /// </summary>
        /// <value>The resource ID.</value>
        public int ResourceID { get; private set; }
    }
}
