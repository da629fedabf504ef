/*
 * Reads, adds, updates, activates or deactivates, and searches patient records through the object
 * context that the injected connection provider exposes. Each write stamps times on the entity and
 * calls SaveChanges on the shared context. If the save fails, the write passes the entity to the
 * undo service and then rethrows the same exception. Activation and deactivation only flip
 * IsActive and then go through UpdatePatient, so they share its state check and rollback. Both
 * searches look only at active patients, and IsLimitExceeded tells whether more matches exist than
 * limit allows. The three properties are filled by Unity property injection and must be set before
 * any method runs.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using CommonToolkit.Helpers;
using Microsoft.Practices.Unity;
using Taltavex.Racoon.Data.Repository.Interfaces;
using Taltavex.Racoon.Data.Services.Interfaces;
using Taltavex.Racoon.Data.Validators.Interfaces;
using Taltavex.Racoon.Domain.Model;

#endregion

namespace Taltavex.Racoon.Data.Repository.Implementation
{
    public class PatientOperations : IPatientOperations
    {
        #region Configuration

        /// <summary>
        /// Позволяет выполнять действия с соединением к базе данных
        /// </summary>
        [Dependency]
        public IConnectionProvider Connection { get; set; }

        /// <summary>
        /// Позволяет получить текущий валидатор. Нужен для проверки корректности идентификационных номеров пациентов
        /// </summary>
        [Dependency]
        public IValidatorProvider Validators { get; set; }

        /// <summary>
        /// Позволяет отменять завершённые операции в их случае неудачи
        /// </summary>
        [Dependency]
        public IUndoOperations UndoOperations { get; set; }

        #endregion

        #region ReadOperations

        // -------------------------------------------- Read patients -------------------------------------------- \\

        /// <summary>
        /// Возвращает полный список пациентов
        /// </summary>
        /// <exception cref="Exception"/>
        public List<Patient> GetAllPatients()
        {
            // Materializes every row, active and inactive; errors from the context pass to the
            // caller unchanged.
            return Connection.Context.PatientSet.ToList();
        }

        /// <summary>
        /// Возвращает список активных пациентов
        /// </summary>
        /// <exception cref="Exception"/>
        public List<Patient> GetActivePatients()
        {
            // The IsActive filter becomes part of the store query, so only active rows are loaded.
            return Connection.Context.PatientSet.Where(patient => patient.IsActive).ToList();
        }

        /// <summary>
        /// Возвращает список неактивных пациентов
        /// </summary>
        /// <exception cref="Exception"/>
        public List<Patient> GetDeactivatedPatients()
        {
            return Connection.Context.PatientSet.Where(patient => !patient.IsActive).ToList();
        }

        #endregion
        #region PatientOperations

        // -------------------------------------------- Add patient -------------------------------------------- \\

        /// <summary>
        /// Добавляет нового пациента в базу данных
        /// </summary>
        /// <param name="patient">Новый пациент. Должен отсуствовать в базе данных</param>
        /// <exception cref="ArgumentNullException">
        /// patient равно null
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// Не удалось добавить пациента в базу данных. Нарушена целостность объекта patient.
        /// Объект patient содержащийся в базе данных не может быть обработан методом AddPatient.
        /// </exception>
        /// <exception cref="Exception" />
        public void AddPatient(Patient patient)
        {
            if (patient == null) throw new ArgumentNullException("patient");
            // Only a Detached entity passes: an instance already tracked by a context in any
            // state, including one loaded from the database, is rejected.
            if (patient.EntityState != EntityState.Detached)
            {
                throw new InvalidOperationException(ErrorText.PatientIntegrityError);
            }
            
            // The clock is read once so that CreationTime and ModificationTime of a new record are
            // exactly equal.
            var now = DateTime.Now;
            patient.CreationTime = now;
            patient.ModificationTime = now;
            // Records, as an integer, which validator was current when the patient was added.
            patient.IdentificationNumberType = (int)Validators.Current.ValidatorID;
			
            // A new patient always starts active, whatever the flag held before.
            patient.IsActive = true;

            // AddObject puts the entity in the Added state; the following SaveChanges writes every
            // pending change in the shared context, not just this patient.
            Connection.Context.PatientSet.AddObject(patient);
            try
            {
                Connection.Context.SaveChanges();
            }
            catch (Exception)
            {
                // The patient is still tracked as Added at this point, so UndoAdd gets the entity
                // before the bare throw rethrows the original exception with its stack.
                UndoOperations.UndoAdd(patient);
                throw;
            }
        }

        // ------------------------------------------ Update patient ------------------------------------------\\

        /// <summary>
        /// Обновляет объект Patient запись которого уже содержится в базе данных
        /// </summary>
        /// <param name="patient">Объект запись которого содержится в базе. Должен быть загружен из базы данных либо создаётся с помощью метода AddPatient</param>
        /// <exception cref="ArgumentNullException">
        /// patient равно null
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// Не удалось обновить запись пациента в базе данных. Нарушена целостность объекта patient.
        /// Объект patient содержащийся в базе данных не может быть обработан методом UpdatePatient.
        /// </exception>
        /// <exception cref="Exception" />
        public void UpdatePatient(Patient patient)
        {
            if (patient == null) throw new ArgumentNullException("patient");
            // Only entities attached and loaded from the store pass; Added, Deleted and Detached
            // ones are refused, since this path only saves existing records.
            if ((patient.EntityState != EntityState.Modified) && (patient.EntityState != EntityState.Unchanged))
            {
                throw new InvalidOperationException(ErrorText.PatientIntegrityError);
            }
            
            // Setting the timestamp also gives an Unchanged patient a change to save, so the
            // record's modification time moves even when nothing else was edited.
            patient.ModificationTime = DateTime.Now;

            try
            {
                Connection.Context.SaveChanges();
            }
            catch (Exception)
            {
                // UndoUpdate is handed the entity whose in-memory values did not reach the store,
                // then the original exception is rethrown.
                UndoOperations.UndoUpdate(patient);
                throw;
            }
        }

        // --------------------------------------- Activate patient ---------------------------------------\\

        public void ActivatePatient(Patient patient)
        {
            if (patient == null) throw new ArgumentNullException("patient");
            // Activating an already active patient throws, so a second call on the same instance
            // fails instead of saving again.
            if (patient.IsActive) throw new InvalidOperationException(ErrorText.PatientActivateError);

            patient.IsActive = true;
            // UpdatePatient persists the flag and stamps ModificationTime; its state check means
            // the patient must already be attached.
            UpdatePatient(patient);
        }

        // --------------------------------------- Deactivate patient ---------------------------------------\\

        public void DeactivatePatient(Patient patient)
        {
            if (patient == null) throw new ArgumentNullException("patient");
            // Mirrors ActivatePatient: deactivating a patient who is already inactive throws.
            if (!patient.IsActive) throw new InvalidOperationException(ErrorText.PatientDeactivateError);

            patient.IsActive = false;
            UpdatePatient(patient);
        }

        #endregion
        #region Search

        // ---------------------------------------- Simple search ----------------------------------------\\

        public SearchResults FindPatientsSimple(string query, int limit)
        {
            var result = new SearchResults { IsLimitExceeded = false };
            // An empty or whitespace query returns every active patient with no refresh and no
            // limit, and IsLimitExceeded stays false.
            if (string.IsNullOrWhiteSpace(query))
            {
                result.PatientList = GetActivePatients();
                return result;
            }

            // Splits on single spaces and drops the empty pieces that repeated spaces leave: "ann
            // sm" gives the keys "ann" and "sm".
            var keyList = query.Split(' ').Where(c => c.Length > 0).ToArray();
            // StoreWins overwrites loaded patients with database values, discarding any unsaved
            // in-memory edits before the search.
            Connection.Context.Refresh(RefreshMode.StoreWins, Connection.Context.PatientSet);
            // A patient is kept only if the number of keys that match equals the number of keys,
            // i.e. every key is a case-insensitive prefix of the first name, last name or
            // identification number. For "iv pet", Ivan Petrov is kept but Ivan Sidorov is not.
            // Two keys may match the same field.
            IQueryable<Patient> list =
            Connection.Context.PatientSet.Where(
                patient =>
                patient.IsActive && keyList.Count(c => patient.FirstName.ToLower().StartsWith(c.ToLower()) ||
                                                    patient.LastName.ToLower().StartsWith(c.ToLower()) ||
                                                    patient.IdentificationNumber.ToLower().StartsWith(c.ToLower()))
                               == keyList.Count());

            // A limit of zero means no cap.
            if (limit == 0)
            {
                result.PatientList = list.ToList();
                return result;
            }

            // Asking for limit+1 rows detects overflow without counting everything: with limit 50,
            // a 51st row sets the flag and only the first 50 are returned. The query runs twice.
            if (list.Take(limit + 1).Count() == limit + 1) result.IsLimitExceeded = true;
            result.PatientList = list.Take(limit).ToList();
            return result;
        }

        // -------------------------------------- Advanced search --------------------------------------\\

        public SearchResults FindPatientsAdvanced(AdvancedSearchCriteria c, int limit)
        {
            Connection.Context.Refresh(RefreshMode.StoreWins, Connection.Context.PatientSet);

            DateTime visitMin = DateTime.MinValue;
            DateTime visitMax = DateTime.MaxValue;
            if (c.DateFrom != null) visitMin = c.DateFrom.Value.Date;
            // The upper visit bound is midnight after DateTo, and the later comparison is strict,
            // so any time on the DateTo day itself is included.
            if (c.DateTo != null) visitMax = c.DateTo.Value.Date + TimeSpan.FromDays(1);

            DateTime bornMin = DateTime.MinValue;
            DateTime bornMax = DateTime.MaxValue;
            // AgeFrom becomes a latest allowed birth date: with AgeFrom 18, patients whose
            // eighteenth birthday is today or earlier pass.
            if (c.AgeFrom != null) bornMax = DateTime.Now.AddYears(-c.AgeFrom.Value).Date;
            // Born on or after this date means the patient has not yet reached AgeTo+1. For
            // AgeTo=30 on 2024-05-10 this is 1993-05-11, and the filter keeps dates on or after
            // it, so a patient born that day, who turns 31 tomorrow, is kept.
            if (c.AgeTo != null) bornMin = DateTime.Now.AddYears(-c.AgeTo.Value - 1).Date + TimeSpan.FromDays(1);

            // Only active patients are searched; the name, number, email and company criteria are
            // chained onto that query.
            var query = Connection.Context.PatientSet.Where(p => p.IsActive)
                .SearchByFirstName(c.FirstName)
                .SearchBySecondName(c.SecondName)
                .SearchByLastName(c.LastName)
                .SearchByIdentificationNumber(c.IdentificationNumber)
                .SearchByEmail(c.Email)
                .SearchByCompanyName(c.CompanyName);

            // From AsEnumerable on, filtering runs in memory over the loaded patients. The last
            // visit is the newest ModificationTime in the patient's Actions collection, or null
            // when it is empty.
            IEnumerable<Patient> dataset = query.AsEnumerable().Select(patient =>
                                                                        new
                                                                        {
                                                                            patient,
                                                                            lastVisit =
                                                                             (from action in patient.Actions
                                                                              orderby action.ModificationTime descending
                                                                              select (DateTime?)action.ModificationTime).
                                                                             FirstOrDefault()
                                                                        }).Where(item =>
                                                                                 {
                                                                                     // When either age bound is given, patients with no
                                                                                     // DateOfBirth are excluded.
                                                                                     if (c.AgeFrom != null &&
                                                                                         (item.patient.DateOfBirth == null ||
                                                                                          item.patient.DateOfBirth > bornMax))
                                                                                         return false;
                                                                                     if (c.AgeTo != null &&
                                                                                         (item.patient.DateOfBirth == null ||
                                                                                          item.patient.DateOfBirth <
                                                                                          bornMin)) return false;

                                                                                     // Each visit bound applies only when given. It is
                                                                                     // tested against the last action time, or against
                                                                                     // the patient's own ModificationTime if there are no
                                                                                     // actions.
                                                                                     if ((c.DateFrom == null ||
                                                                                          ((item.lastVisit != null &&
                                                                                            item.lastVisit >= visitMin) ||
                                                                                           (item.lastVisit == null &&
                                                                                            item.patient.ModificationTime >=
                                                                                            visitMin))) &&
                                                                                         (c.DateTo == null ||
                                                                                          (item.lastVisit != null &&
                                                                                           item.lastVisit < visitMax) ||
                                                                                          (item.lastVisit == null &&
                                                                                           item.patient.ModificationTime <
                                                                                           visitMax))) return true;

                                                                                     return false;
                                                                                 }).Select(patientAction =>
                                                                                           patientAction.patient);

            var result = new SearchResults();
            // The dataset is lazy, so the overflow probe and the final ToList each rerun the
            // refresh-free query and the in-memory filter. Unlike the simple search, a limit of
            // zero is not unlimited here: any match sets IsLimitExceeded and the returned list is
            // empty.
            if (dataset.Take(limit + 1).Count() == limit + 1) result.IsLimitExceeded = true;
            result.PatientList = dataset.Take(limit).ToList();
            return result;
        }

        #endregion
    }
}
