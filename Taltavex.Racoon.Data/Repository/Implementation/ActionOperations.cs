/*
 * Reads, adds, updates and deletes a patient's actions through the object context that the
 * injected connection provider supplies. Each write method checks the action's tracking state
 * first, then calls SaveChanges once. If saving throws, the matching undo operation runs and the
 * same exception is rethrown. Unity fills the three dependency properties, and the methods use
 * them without null checks.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Taltavex.Racoon.Data.State.Interfaces;
using Taltavex.Racoon.Data.Services.Interfaces;
using Taltavex.Racoon.Data.Repository.Interfaces;
using Taltavex.Racoon.Domain.Model;
using Microsoft.Practices.Unity;
using System.Data.Objects;

namespace Taltavex.Racoon.Data.Repository.Implementation
{
    public class ActionOperations : IActionOperations
    {
        /// <summary>
        /// Свойство работы с подключение к БД
        /// </summary>
        [Microsoft.Practices.Unity.Dependency]
        public IConnectionProvider Connection { get; set; }
        /// <summary>
        /// Свойство работы с состоянием пациента
        /// </summary>
        [Microsoft.Practices.Unity.Dependency]
        public IPatientState PatientState { get; set; }
        /// <summary>
        /// Свойство работы с операциями отмены
        /// </summary>
        [Microsoft.Practices.Unity.Dependency]
        public IUndoOperations UndoOperations { get; set; }
        /// <summary>
        /// Метод выборки действий
        /// </summary>
        /// <param name="patient">Пациент</param>
        /// <param name="dataFormats">Форматы действий</param>
        /// <returns>Коллекция действий</returns>
        public List<RacoonAction> GetActions(Patient patient, IEnumerable<int> dataFormats)
        {
            if (patient == null) throw new ArgumentNullException(PJMdJ7TjRUjVqds7XV.IcwdvuqIKvDpXCROZM.k5jF0Q6v3n(4808));
            // Filtering and sorting run over the patient's Actions collection, newest first, and
            // an empty dataFormats gives an empty list.
            return (from 
                        action in patient.Actions 
                    where 
                        dataFormats.Contains(action.DataFormat) 
                    orderby 
                        action.CreationTime descending 
                    select 
                        action).ToList();
        }

        /// <summary>
        /// Метод добавления действия
        /// </summary>
        /// <param name="action">Добавляемое действие</param>
        public void AddAction(RacoonAction action)
        {
            if (action == null) throw new ArgumentNullException(PJMdJ7TjRUjVqds7XV.IcwdvuqIKvDpXCROZM.k5jF0Q6v3n(4826));
            // Only a detached action can be added, so an action the context already tracks is
            // rejected before any field is changed.
            if (action.EntityState != EntityState.Detached) throw new InvalidOperationException(PJMdJ7TjRUjVqds7XV.IcwdvuqIKvDpXCROZM.k5jF0Q6v3n(4842));

            // Now is read once, so a new action's creation and modification times are equal.
            DateTime now = DateTime.Now;
            action.CreationTime = now;
            action.ModificationTime = now;
            // The action is tied to the current patient from PatientState, replacing any patient
            // the caller set.
            action.Patient = PatientState.CurrentPatient;
            Connection.Context.RacoonActionSet.AddObject(action);

            try
            {
                Connection.Context.SaveChanges();
            }
            catch (Exception)
            {
                // The undo runs before the rethrow, so the caller still receives the original save
                // exception.
                UndoOperations.UndoAdd(action);
                throw;
            }
        }

        /// <summary>
        /// Метод обновления действия
        /// </summary>
        /// <param name="action">Обновляемое действие</param>
        public void UpdateAction(RacoonAction action)
        {
            if (action == null) throw new ArgumentNullException(PJMdJ7TjRUjVqds7XV.IcwdvuqIKvDpXCROZM.k5jF0Q6v3n(4900));
            // Only tracked actions in the Modified or Unchanged state pass, so Added, Deleted and
            // Detached actions are refused.
            if (action.EntityState != EntityState.Modified && action.EntityState != EntityState.Unchanged) throw new InvalidOperationException(PJMdJ7TjRUjVqds7XV.IcwdvuqIKvDpXCROZM.k5jF0Q6v3n(4916));
            // The modification time is refreshed on every update, including when the action was
            // Unchanged.
            action.ModificationTime = DateTime.Now;
            try
            {
                Connection.Context.SaveChanges();
            }
            catch (Exception)
            {
                UndoOperations.UndoUpdate(action);
                throw;
            }
        }
        /// <summary>
        /// Метод удаления действия
        /// </summary>
        /// <param name="action">Удаляемое действие</param>
        public void RemoveAction(RacoonAction action)
        {
            if (action == null) throw new ArgumentNullException(PJMdJ7TjRUjVqds7XV.IcwdvuqIKvDpXCROZM.k5jF0Q6v3n(4980));
            // Only an Unchanged action can be removed, so one with pending edits, or one that is
            // not tracked, is refused.
            if (action.EntityState != EntityState.Unchanged) throw new InvalidOperationException(PJMdJ7TjRUjVqds7XV.IcwdvuqIKvDpXCROZM.k5jF0Q6v3n(4996));

            // DeleteObject only marks the action as deleted, and the row goes only when
            // SaveChanges succeeds.
            Connection.Context.RacoonActionSet.DeleteObject(action);
            try
            {
                Connection.Context.SaveChanges();
            }
            catch (Exception)
            {
                // As in the other write methods, the delete is undone before the exception is
                // rethrown.
                UndoOperations.UndoDelete(action);
                throw;
            }
        }
    }
}
