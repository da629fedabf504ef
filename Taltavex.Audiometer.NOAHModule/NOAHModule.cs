/*
 * Runs one module session against the NOAH host: Launch builds the Unity container and the
 * persistence hooks, checks the host version, connects, loads settings, session data and patient,
 * shows a blocking main or printing window, then disconnects and undoes the initialization.
 * Persistence services raise SaveRequested events, and the handlers wired in Initialize write to
 * the host or to application settings. Actions in the host hold HIMSA audiometric data, while the
 * rest of the application sees serialized TaltavexAudiometerData; the registered converters
 * translate between them. _actionToEdit names the action that saves overwrite, and _api is null
 * whenever no connection exists.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using CommonToolkit.MVVM.Contract;
using Himsa.Noah.Modules;
using Unity;
using Taltavex.Audiometer.DataLayer.Format.Taltavex;
using Taltavex.Audiometer.DataLayer.Services.Interfaces;
using Taltavex.Audiometer.Infrastructure;
using Taltavex.Audiometer.Infrastructure.Commands;
using Taltavex.Audiometer.Infrastructure.Logging;
using Taltavex.Audiometer.Initialization;
using Taltavex.Audiometer.Logic.Services.Interfaces;
using Taltavex.Audiometer.NOAHModule.Format;
using Taltavex.Audiometer.NOAHModule.Services.Interfaces;
using Taltavex.Audiometer.NOAHModule.Utils;
using Taltavex.Audiometer.Printing.ViewModels;
using Taltavex.Audiometer.Records;
using Taltavex.Audiometer.Settings.Interfaces;
using Taltavex.Audiometer.ViewModels.Windows;
using Action = Himsa.Noah.Modules.Action;

namespace Taltavex.Audiometer.NOAHModule
{
    /// <summary>
    /// Main Module class.
    /// </summary>
    public class NOAHModule
    {
        /// <summary>
        /// Passed to Connect, and compared with an action's ModuleId to tell whether this module
        /// created it.
        /// </summary>
        private const int ModuleId = 10813441;
        /// <summary>
        /// With AudiogramDataFormat, stamped on every action this module adds and used to filter
        /// sessions when looking for the most recent action.
        /// </summary>
        private const short AudiogramDataTypeCode = 1;
        private const short AudiogramDataFormat = 500;

        private readonly CallbackHandler _handler = new CallbackHandler();

        /// <summary>
        /// Null before Connect and after Disconnect, including after a host shutdown notification;
        /// the save paths check for this.
        /// </summary>
        private ModuleAPI _api;
        /// <summary>
        /// Set only when a loaded action may be overwritten or a new one was added; null means the
        /// next save adds a new action.
        /// </summary>
        private Action _actionToEdit;
        private ModuleInitializator _initializator;
        private IUnityContainer _container;
        private Logging _logging;
        private bool _isInitialized;

        /// <summary>
        /// Each of these properties resolves from the container on every access, so they throw
        /// NullReferenceException until Initialize has created _container.
        /// </summary>
        public ITranslationManager Translation { get { return _container.Resolve<ITranslationManager>(); } }

        public IMessageBoxService MessageBoxService { get { return _container.Resolve<IMessageBoxService>(); } }

        public ILogger Logger { get { return _container.Resolve<ILogger>(); } }

        public ISessionDataProvider SessionData { get { return _container.Resolve<ISessionDataProvider>(); } }

        public IUserSettingsPersistenceOperations UserSettingsPersistence { get { return _container.Resolve<IUserSettingsPersistenceOperations>(); } }

        public ILocalSettingsPersistenceOperations LocalSettingsPersistence { get { return _container.Resolve<ILocalSettingsPersistenceOperations>(); } }

        public ISessionDataPersistenceOperations SessionPersistence { get { return _container.Resolve<ISessionDataPersistenceOperations>(); } }

        public IModalWindowManager WindowManager { get { return _container.Resolve<IModalWindowManager>(); } }

        public ICommandAvailability Availability { get { return _container.Resolve<ICommandAvailability>(); } }

        /// <summary>
        /// Launches module.
        /// </summary>
        public void Launch()
        {
            try
            {
                // The container, log file and event handlers are built only on the first call.
                if (!_isInitialized)
                {
                    Initialize();
                }

                // Checked before connecting, so an old host gets a message instead of a failing
                // connection.
                if (!CheckNOAHVersion())
                {
                    Application.Current.Shutdown();
                    return;
                }

                try
                {
                    Connect();
                }
                catch (Exception e)
                {
                    Logger.Log(TraceEventType.Warning, "On Connect(): {0}", e);
                    // The cause is recognized only by this text in the exception message; any
                    // other failure shows the general connection message.
                    if (e.Message.Contains("TooManyRunningModulesOfSameCategory"))
                    {
                        MessageBoxService.ShowInformation(Translation["MessageBody_SameCategoryModuleAlreadyRunning"], Translation["MessageTitle_UnableToOpenModule"]);
                    }
                    else
                    {
                        MessageBoxService.ShowInformation(Translation["MessageBody_UnableToConnectToNOAH"], Translation["MessageTitle_UnableToOpenModule"]);
                    }
                    
                    Application.Current.Shutdown();
                    return;
                }

                try
                {
                    // These need the connection: settings come from the current host user, and
                    // LoadSessionData requires _actionToEdit to be null, which holds on a first
                    // run.
                    LoadUserSettings();
                    LoadSessionData(false);
                    UpdatePatientData();

                    // ShowModalWindow blocks until the window closes, so unloading below happens
                    // only after the user has finished.
                    if (!_api.GetLaunchInfo().Print)
                    {
                        WindowManager.ShowModalWindow<IMainWindowViewModel>();
                    }
                    else
                    {
                        WindowManager.ShowModalWindow<IPrintingWindowViewModel>();
                    }

                    UnloadSessionData();

                    // Run after the window closes, so the settings are unloaded only once the
                    // window is gone.
                    _container.Resolve<IUserSettingsManager>().UnloadSettings();
                }
                finally
                {
                    // Also when loading or a window fails, the connection is dropped and the
                    // initialization undone; the error still reaches the catch below.
                    Disconnect();
                    Cleanup();
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so Launch returns normally and App shuts the
                // application down.
                Logger.Log(TraceEventType.Error, "Error when trying to launch module: {0}", e);
            }
        }

        private void Cleanup()
        {
            // Undoes what ModuleInitializator.Initialize set up; the reference is dropped
            // afterwards.
            _initializator.Cleanup();
            _initializator = null;
        }

        private bool CheckNOAHVersion()
        {
            var properties = ModuleAPI.GetNoahProperties();
            int maj = properties.ClientVersion.FileMajorPart;
            int min = properties.ClientVersion.FileMinorPart;

            const int requiredMaj = 4;
            const int requiredMin = 1;

            // For example, host 4.0 fails (same major, minor 0 < 1), 3.9 fails on the major, and
            // 5.0 passes because the minor is compared only when the majors are equal.
            if (maj < requiredMaj || (maj == requiredMaj && min < requiredMin))
            {
                MessageBoxService.ShowInformation(Translation["MessageBody_NOAHVersionTooOld", requiredMaj, requiredMin], Translation["MessageTitle_UnableToOpenModule"]);
                return false;
            }

            return true;
        }

        private void Initialize()
        {
            _initializator = new ModuleInitializator();
            _container = new UnityContainer();
            _logging = new Logging();

            // The module's converters go into the fresh container before the initializator
            // receives it together with the log writer.
            NOAHBootstrapper.RegisterTypes(_container);

            _initializator.Initialize(_logging.LogCore, _container);
            // Needs the container filled above, since LocalSettingsPersistence resolves from it.
            LoadLocalSettings();

            SessionPersistence.SaveRequested += (s, e) =>
                {
                    Logger.Log(TraceEventType.Information, "Save session data requested");
                    // Whether the host write worked is passed back to the requester through
                    // SaveCompleted.
                    bool success = SaveSessionDataToNOAH(e.Data);
                    SessionPersistence.SaveCompleted(success);
                };

            UserSettingsPersistence.SaveRequested += (s, e) =>
                {
                    Logger.Log(TraceEventType.Information, "Save user settings requested");
                    SaveUserSettingsToNOAH(e.Data);
                    // User settings are always reported as saved, also when no host connection is
                    // left to take them.
                    UserSettingsPersistence.SaveCompleted(true);
                };

            // Local settings go to application settings and no completion is reported.
            LocalSettingsPersistence.SaveRequested += (s, e) =>
                {
                    Logger.Log(TraceEventType.Information, "Save local settings requested");
                    SaveLocalSettings(e.Data);
                };

            SessionPersistence.LoadNewActionRequested += (s, e) =>
                {
                    Logger.Log(TraceEventType.Information, "Load new action requested");
                    // Unloading first clears _actionToEdit, which LoadSessionData would otherwise
                    // reject; forceNew then starts an empty, editable session.
                    UnloadSessionData();
                    LoadSessionData(true);
                };

            SessionData.DataChanging += (s, e) =>
                {
                    // A read-only session only becomes editable with the user's consent; No
                    // cancels the change. Data loaded read-only leaves _actionToEdit null, so the
                    // next save adds a new action.
                    if (Availability.IsReadOnly)
                    {
                        var result = MessageBoxService.ShowYesNo(Translation["MessageBody_ConfirmCreateBasedOnAction"], Translation["MessageTitle_Confirm"]);
                        if (result == MessageBoxResult.Yes)
                        {
                            Availability.IsReadOnly = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                };

            _isInitialized = true;
        }

        private void Connect()
        {
            _api = new ModuleAPI();

            // The print flag from the launch info selects print mode for the connection.
            bool printMode = _api.GetLaunchInfo().Print;

            _api.Connect(ModuleId, _handler, printMode);
            _api.EventPublisher.Notify += HandleNOAHEvent;
            // Sets the translation language right after connecting; ContextChange notifications
            // repeat this later.
            UpdateModuleLanguage();
        }

        private void Disconnect()
        {
            // Already done when NOAH announced its shutdown.
            if (_api == null)
            {
                return;
            }

            // Unsubscribed first, so no notification arrives while disconnecting.
            _api.EventPublisher.Notify -= HandleNOAHEvent;
            _api.Disconnect();
            _api = null;
        }

        private void UpdatePatientData()
        {
            var patientProvider = _container.Resolve<IPatientProvider>();
            // Without a host patient an empty record is set, so no earlier patient stays shown.
            if (_api.CurrentPatient != null)
            {
                patientProvider.Current = new PatientRecord()
                {
                    FirstName = _api.CurrentPatient.FirstName,
                    LastName = _api.CurrentPatient.LastName,
                    DateOfBirth = _api.CurrentPatient.BirthDate,
                    MiddleName = _api.CurrentPatient.MiddleName,
                    IdentificationNumber = _api.CurrentPatient.SSNumber
                };
            }
            else
            {
                patientProvider.Current = new PatientRecord();
            }
        }

        private void LoadUserSettings()
        {
            var data = _api.CurrentUser.GetSetupData();
            UserSettingsPersistence.Load(data);
        }

        private void LoadLocalSettings()
        {
            // The as-cast yields null when the "local" entry is missing or not a byte array, and
            // that null is passed on to Load.
            var data = Properties.Settings.Default["local"] as byte[];
            LocalSettingsPersistence.Load(data);
        }

        private void SaveLocalSettings(byte[] data)
        {
            Properties.Settings.Default["local"] = data;
            // Without Save the value would only live in memory until the process ends.
            Properties.Settings.Default.Save();
        }

        private void LoadSessionData(bool forceNew)
        {
            if (_actionToEdit != null)
            {
                throw new InvalidOperationException("Already editing an action");
            }

            // An action chosen by the host at launch takes priority; otherwise the newest action
            // of this data type is used.
            var action = _api.GetLaunchInfo().Action;
            if (action == null)
            {
                action = GetMostRecentAction();
            }

            // No action, or a forced new session, loads null data and leaves editing open.
            if (action == null || forceNew)
            {
                Availability.IsReadOnly = false;
                SessionPersistence.Load(null);
                return;
            }

            // The action's HIMSA data is converted to the serialized form the persistence service
            // reads.
            var privateData = HimsaToTaltavexBlob(action.GetPublicData());
            SessionPersistence.Load(privateData);
            
            DateTime creationDate = action.CreateDate;
            // Only calendar dates count. An action this module created on the session's day
            // becomes _actionToEdit and is overwritten on save; another module's action from that
            // day stays editable but a save adds a new action; anything older is read-only.
            bool todayDate = creationDate.Date == _api.CurrentSession.CreateDate.Date;
            bool ownModule = action.ModuleId == ModuleId;

            if (todayDate && ownModule)
            {
                Availability.IsReadOnly = false;
                _actionToEdit = action;
            }
            else if (todayDate && !ownModule)
            {
                Availability.IsReadOnly = false;
            }
            else
            {
                Availability.IsReadOnly = true;
            }
        }

        private void UnloadSessionData()
        {
            _actionToEdit = null;
            SessionData.UnloadData();
        }

        private void SaveUserSettingsToNOAH(byte[] settings)
        {
            // After a NOAH shutdown there is no host left to keep them.
            _api?.CurrentUser.SetSetupData(settings);
        }

        private bool SaveSessionDataToNOAH(byte[] serializedSource)
        {
            // Checked before converting, so a missing host or session gives a message instead of
            // an exception.
            if (_api == null || _api.CurrentSession == null)
            {
                MessageBoxService.ShowInformation(Translation["MessageBody_UnableToSaveNoNOAHPatient"], Translation["MessageTitle_OperationError"]);
                return false;
            }

            try
            {
                // Inside the try, so a conversion failure shows the same error message and returns
                // false.
                var publicData = TaltavexToHimsaBlob(serializedSource);

                if (_actionToEdit == null)
                {   
                    var action = new Action()
                    {
                        DataType = new DataType()
                        {
                            Code = AudiogramDataTypeCode,
                            Format = AudiogramDataFormat,
                            FormatExt = 0
                        },
                        Description = "Taltavex Audiometer measurement"
                    };

                    action.SetPublicData(publicData);
                    // Add returns the new id; looking the action up again lets later saves
                    // overwrite it. If the lookup finds nothing, the next save adds another
                    // action.
                    int actionID = _api.CurrentSession.Actions.Add(action);
                    _actionToEdit = _api.CurrentSession.Actions.FirstOrDefault(a => a.Id == actionID);
                }
                else
                {
                    _actionToEdit.SetPublicData(publicData);
                }
            }
            catch (Exception e)
            {
                MessageBoxService.ShowError(Translation["MessageBody_SaveSessionToNOAHError"], Translation["MessageTitle_OperationError"]);
                Logger.Log(TraceEventType.Error, "Error when saving to NOAH: {0}", e.ToString());
                return false;
            }

            return true;
        }

        private void HandleNOAHEvent(object sender, EventArgs e)
        {
            // Events of any other argument type are ignored.
            var args = e as NotifyEventArgs;
            if (args == null)
            {
                return;
            }

            switch (args.Notification)
            {
                case NotificationType.ContextChange:
                    UpdateModuleLanguage();
                    break;
                case NotificationType.PatientChange:
                    UpdatePatientData();
                    break;
                case NotificationType.PatientDataChange:
                    UpdatePatientData();
                    break;
                case NotificationType.Shutdown:
                    // Disconnecting here leaves _api null, so the later Disconnect in Launch
                    // returns at once and saves report no host.
                    Disconnect();
                    break;
                default:
                    Logger.Log(TraceEventType.Information, "NOAH event {0}", args.Notification);
                    break;
            }
        }

        private void UpdateModuleLanguage()
        {
            var desiredCulture = new CultureInfo(_api.LanguageId);
            bool foundLanguage = false;
            // Walks up the culture parents until a translated language matches. For example, de-AT
            // is tried, then de; the walk stops at the invariant culture, whose parent is itself.
            while (!desiredCulture.Equals(CultureInfo.InvariantCulture))
            {
                if (Translation.AllLanguages.Contains(desiredCulture))
                {
                    Translation.CurrentLanguage = desiredCulture;
                    foundLanguage = true;
                    break;
                }

                desiredCulture = desiredCulture.Parent;
            }

            // Reached when no culture on the parent chain has a translation, for example an
            // unknown language with only the invariant culture above it.
            if (!foundLanguage)
            {
                Logger.Log(TraceEventType.Information, "Unable to load NOAH culture {0}, language id {1}, using \"en\" instead", new CultureInfo(_api.LanguageId), _api.LanguageId);
                Translation.CurrentLanguage = new CultureInfo("en");
            }
        }

        private Action GetMostRecentAction()
        {
            // No patient or no session list means there is no earlier action to open.
            if (_api.CurrentPatient == null || _api.CurrentPatient.Sessions == null)
            {
                return null;
            }

            var sessions = _api.CurrentPatient.Sessions;

            // Sets the collection's filter to this module's data type so only matching sessions
            // and actions are read.
            sessions.Filter = new SessionFilter()
            {
                // Filter ourown data format
                DataTypes = new DataTypes()
                {
                    new DataType()
                    {
                        Code = AudiogramDataTypeCode,
                        Format = AudiogramDataFormat
                    }
                }
            };

            // Sessions without actions are skipped; among the rest the latest CreateDate wins, and
            // within it the latest action.
            var mostRecentSession = sessions.Where(s => s.Actions.Count > 0).OrderByDescending(s => s.CreateDate).FirstOrDefault();
            if (mostRecentSession == null)
            {
                return null;
            }

            var mostRecentAction = mostRecentSession.Actions.OrderByDescending(a => a.CreateDate).FirstOrDefault();

            // Clears the filter again before the action is returned.
            sessions.Filter.Reset();
            return mostRecentAction;
        }

        private bool IsSupported(Action action)
        {
            return action.DataType.Code == AudiogramDataTypeCode &&
                   action.DataType.Format == AudiogramDataFormat;
        }

        private byte[] HimsaToTaltavexBlob(byte[] himsaBlob)
        {
            // Host to application: HIMSA blob, converted object, then the serialized form the
            // persistence services read.
            HIMSAAudiometricStandard himsaData = Utils.Serialization.DeserializeAudiogramFormat(himsaBlob);

            IHimsaToTaltavexConverter converter = _container.Resolve<IHimsaToTaltavexConverter>();
            TaltavexAudiometerData taltavexData = converter.ConvertHimsaToTaltavex(himsaData);

            return SerializationUtils.SerializeToByteArray(taltavexData);
        }

        private byte[] TaltavexToHimsaBlob(byte[] taltavexBlob)
        {
            // Reverse of HimsaToTaltavexBlob, used when saving to the host.
            TaltavexAudiometerData taltavexData = SerializationUtils.DeserializeFromByteArray<TaltavexAudiometerData>(taltavexBlob);

            ITaltavexToHimsaConverter converter = _container.Resolve<ITaltavexToHimsaConverter>();
            HIMSAAudiometricStandard himsaData = converter.ConvertTaltavexToHimsa(taltavexData);

            return Utils.Serialization.SerializeAudiogramFormat(himsaData);
        }
    }
}
