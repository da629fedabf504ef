/*
 * Contract for reverting an add, update or delete on an Entity Framework EntityObject.
 */
using System.Data.Objects.DataClasses;

namespace Taltavex.Racoon.Data.Repository.Interfaces
{
    public interface IUndoOperations
    {
        void UndoAdd(EntityObject entity);
        void UndoUpdate(EntityObject entity);
        void UndoDelete(EntityObject entity);
    }
}
