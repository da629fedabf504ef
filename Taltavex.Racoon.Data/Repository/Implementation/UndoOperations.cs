/*
 * Reverts pending changes to entities tracked by the Entity Framework context that the injected
 * connection provider exposes, with one method for each kind of change. Each public method first
 * checks the entity's state and throws InvalidOperationException on a mismatch, so callers must
 * pick the method that matches the change being undone. Nothing is written to the database here;
 * only the context's change tracking is altered.
 */
using System;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using Microsoft.Practices.Unity;
using Taltavex.Racoon.Data.Repository.Interfaces;
using Taltavex.Racoon.Data.Services.Interfaces;

namespace Taltavex.Racoon.Data.Repository.Implementation
{
    public class UndoOperations : IUndoOperations
    {
        #region Dependencies

        [Dependency]
        public IConnectionProvider Connection { get; set; }

        #endregion

        #region Public methods
        
        public void UndoAdd(EntityObject entity)
        {
            if (entity.EntityState != EntityState.Added)
            {
                throw new InvalidOperationException("Entity not in Added state");
            }

            // Deleting an object that is still only Added removes it from the context altogether,
            // so no insert will be issued for it.
            Connection.Context.DeleteObject(entity);
           
        }

        public void UndoUpdate(EntityObject entity)
        {
            if ((entity.EntityState != EntityState.Modified) && (entity.EntityState != EntityState.Unchanged))
            {
                throw new InvalidOperationException("Entity not in Modified or Unchanged state");
            }

            // Unchanged entities are accepted too; restoring their original values then leaves
            // them as they are.
            UndoModification(Connection.Context, entity);
        }

        public void UndoDelete(EntityObject entity)
        {
            if (entity.EntityState != EntityState.Deleted)
            {
                throw new InvalidOperationException("Entity not in Deleted state");
            }

            // Zkusit nejhosi metodou vratit objekt
            Connection.Context.Detach(entity);
            // Detaching drops the pending delete, and attaching the same object again tracks it as
            // Unchanged, so it is no longer scheduled for removal and keeps its current property
            // values.
            Connection.Context.Attach(entity);
            
        }

        #endregion
        #region Private methods
        //
        // Restores the original values of the non-key attributes of an entity object.
        //
        private static void UndoModification(ObjectContext oc, IEntityWithKey changed)
        {
            // ziskat Entity z ObjectStatu
            ObjectStateEntry se = oc.ObjectStateManager.GetObjectStateEntry(changed.EntityKey);

            // projit vsechny originalni atributy
            for (int i = 0; i < se.OriginalValues.FieldCount; i++)
            {
                // test jestli neni soucasti primarniho klice
                bool found = false;
                // A field counts as part of the key when its metadata type name equals a key
                // member's name. Such fields are skipped so that the entity key is never
                // overwritten.
                foreach (var kp in se.EntityKey.EntityKeyValues)
                {
                    if (se.CurrentValues.DataRecordInfo.FieldMetadata[i].FieldType.Name.Equals(kp.Key))
                    {
                        found = true;
                    }
                }

                // pokud se nejedna o soucast primarniho klice, vrati puvodni hodnotu
                if (!found)
                {
                    se.CurrentValues.SetValue(i, se.OriginalValues[i]);
                }
            }

            // AcceptChanges makes the restored values the new originals and marks the entry
            // Unchanged, so the entity no longer counts as modified.
            se.AcceptChanges();
        }

        #endregion
     
        
    }
}
