/*
 * Reports the result of an asynchronous resource load or save, with the task Guid stored as the
 * UserState.
 */
using System;
using System.ComponentModel;

namespace Taltavex.Racoon.Modules.Contract.Contracts {
    public sealed class ResourceOperationCompletedEventArgs : AsyncCompletedEventArgs {
        /// <summary>
        /// Success form: there is no error and no cancellation, and it carries the resource and its
        /// id.
        /// </summary>
        public ResourceOperationCompletedEventArgs(Guid taskId, IResourceRecordContract resourceRecordContract, int resourceId)
            : base(null, false, taskId) {
            ResourceRecordContract = resourceRecordContract;
            ResourceID = resourceId;
        }
        /// <summary>
        /// Error-only form: ResourceRecordContract stays null and ResourceID stays 0.
        /// </summary>
        public ResourceOperationCompletedEventArgs(Guid taskId, Exception error)
            : base(error, false, taskId) {
        }
        public IResourceRecordContract ResourceRecordContract { get; private set; }
        public int ResourceID { get; private set; }
    }
}
