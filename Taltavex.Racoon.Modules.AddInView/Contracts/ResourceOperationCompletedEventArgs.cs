/*
 * Carries the outcome of a resource operation, with the task ID passed to the base class as its
 * user state and cancellation always false. It holds either a resource record and its ID, or an
 * error.
 */
using System;
using System.ComponentModel;

namespace Taltavex.Racoon.Modules.AddInView.Contracts
{
	public sealed class ResourceOperationCompletedEventArgs : AsyncCompletedEventArgs
	{
		public ResourceOperationCompletedEventArgs(Guid taskId, IResourceRecord resourceRecord, int resourceId)
			: base(null, false, taskId)
		{
			this.ResourceRecord = resourceRecord;
			this.ResourceID = resourceId;
		}

		/// <summary>
		/// In the error case, ResourceRecord stays null and ResourceID stays zero.
		/// </summary>
		public ResourceOperationCompletedEventArgs(Guid taskId, Exception error)
			: base(error, false, taskId)
		{
		}

		public IResourceRecord ResourceRecord { get; private set; }

		public int ResourceID { get;  private set; }
	}
}
