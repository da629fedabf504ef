using System;
using System.AddIn;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Windows;
using CommonToolkit.MVVM.Contract;
using CommonToolkit.MVVM.Implementation;
using CommonToolkit.MVVM.Implementation.Localization;
using GalaSoft.MvvmLight.Threading;
using Unity;
using Unity.Lifetime;
using Taltavex.Notepad.Main.ViewModels;
using Taltavex.Notepad.Main.Views;
using Taltavex.Notepad.Views;
using Taltavex.Racoon.Modules.AddInView;
using Taltavex.Racoon.Modules.AddInView.Contracts;

namespace Taltavex.Notepad.Main
{
    /// <summary>
    /// Discovered by System.AddIn under the name "Notepad". Every method except Initialize,
    /// ShowWindow and the not-supported ones throws InvalidOperationException unless Initialize has
    /// completed.
    /// </summary>
    [AddIn("Notepad")]
    public class NotepadModuleContract : IModule
    {
        /// <summary>
        /// Set only as the last step of Initialize, so a failed Initialize leaves the module
        /// uninitialized. Cleared by Clenaup.
        /// </summary>
        private bool _isInitialized;
        private IInitializationData _initData;
        private NotepadPreviewControl _previewControl;
        private IUnityContainer _container;

        #region IModule interface methods implementations
        
        /// <summary>
        /// Инициализация модуля - устанавливается язык по умолчанию, а также в целях оптимизации производится 
        /// первая конструкция классов: LocalizationManager, MessageBoxService, ModalWindowManager и просмотрщика документов
        /// </summary>
        /// <param name="initData">Начальные данные, необходимые для инициализации модуля</param>        
        public void Initialize(IInitializationData initData)
        {
            // установка путей для загрузки файлов ресурсов
            Initialize(initData, Helpers.GetAbsolutePath("Translations"));
        }

        /// <summary>
        /// Инициализация модуля - устанавливается язык по умолчанию, а также в целях оптимизации производится 
        /// первая конструкция классов: LocalizationManager, MessageBoxService, ModalWindowManager и просмотрщика документов
        /// </summary>
        /// <param name="initData">Начальные данные, необходимые для инициализации модуля</param>
        /// <param name="translationsPath">\AddInRoot\AddIn_NotepadMain\Translations</param>
        public void Initialize(IInitializationData initData, string translationsPath)
        {
            try
            {
                if (_isInitialized)
                    throw new InvalidOperationException("already initialized");
                _initData = initData;

                // Captures the dispatcher of the calling thread. SaveSessionDataCompleted depends
                // on it to reach the UI thread, so Initialize must be called on the UI thread.
                DispatcherHelper.Initialize();

                _container = new UnityContainer();
                // Each registration is a per-container singleton. The preview control, the modal
                // window and Load, Unload and SaveCompleted all share one NotepadWindowViewModel.
                _container.RegisterType<ITranslationManager, TranslationManager>(new ContainerControlledLifetimeManager())
                        .RegisterType<IMessageBoxService, MessageBoxService>(new ContainerControlledLifetimeManager())
                        .RegisterType<IModalWindowManager, ModalWindowManager>(new ContainerControlledLifetimeManager())
                        .RegisterType<NotepadWindowViewModel>(new ContainerControlledLifetimeManager())
                        .RegisterType<PrintingWindowViewModel>(new ContainerControlledLifetimeManager());

                // initialize ModalWindowManager
                _container.Resolve<IModalWindowManager>()
                    .SetResolveMethod(t => _container.Resolve(t))
                    .RegisterWindow<NotepadWindow, NotepadWindowViewModel>()
                    .RegisterWindow<PrintingWindow, PrintingWindowViewModel>();

                // initialize TranslationManager        
                _container.Resolve<ITranslationManager>().LoadLanguages(translationsPath);

                // Built once and bound to the shared view model, so the preview shows whatever
                // LoadAction last loaded.
                _previewControl = new NotepadPreviewControl { DataContext = _container.Resolve<NotepadWindowViewModel>() };

                _isInitialized = true;
            }
            catch (Exception ex)
            {
                // Logs at Critical and rethrows, so the host still receives the original
                // exception.
                Log(ex);
                throw;
            }
        }

        /// <summary>
        /// Устанавливает язык
        /// </summary>
        /// <param name="languageId">ID языка в формате стандарта RFC-1766 распознания языков</param>
        public void SetLanguage(string languageId)
        {
            if (!_isInitialized)
                throw new InvalidOperationException("not initialized");

            // Выбираем язык
            _container.Resolve<ITranslationManager>().CurrentLanguage = new CultureInfo(languageId);
        }

        /// <summary>
        /// Возьвращает локализированное наименование конкретного модуля
        /// </summary>
        /// <param name="languageId">Текущий язык приложения для локализации наименования модуля</param>
        /// <returns></returns>
        public string GetModuleName(string languageId)
        {
            if (!_isInitialized)
                throw new InvalidOperationException("not initialized");

            // Выбираем язык
            ITranslationManager trMngr = _container.Resolve<ITranslationManager>();
            // Looks the name up in the given culture without changing CurrentLanguage. An unknown
            // languageId makes the CultureInfo constructor throw.
            return trMngr["Text_ModuleName", new CultureInfo(languageId)];
        }

        /// <summary>
        /// Ceздает элемент предварительного просмотра. Если элемент предварительного просмотра недоступен, возвращается null.
        /// </summary>
        /// <returns>Элемент предварительного просмотра.</returns>
        /// <exception cref="System.InvalidOperationException">модуль еще не был инициализирован.</exception>
        public FrameworkElement CreatePreviewControl()
        {
            if (!_isInitialized)
                throw new InvalidOperationException("not initialized");

            // Returns the same instance on every call rather than a new control.
            return _previewControl;
        }

        /// <summary>
        /// Отображает модальное окно
        /// </summary>
        /// <param name="owner">handle оконного объекта родительского окна приложения</param>
        public void ShowWindow(IntPtr owner)
        {
            try
            {
                // Открываем окно автомата
                IModalWindowManager winManager = _container.Resolve<IModalWindowManager>();
                // The owner must be set before showing, so the modal window is parented to the
                // host window.
                winManager.SetOwnerWindow(owner);
                winManager.ShowModalWindow<NotepadWindowViewModel>();

            }
            catch (Exception ex)
            {
                Log(ex);
                throw;
            }
        }

        /// <summary>
        /// Используется для загрузки записи Журнала Действий.  Кроме того, загружает сессионные данные, которые ранее сохраняли для данного модуля.
        /// </summary>
        /// <param name="action">Запись Журнала Действий</param>
        /// <param name="mode">Режим доступа</param>
        /// <param name="state">Параметры состояния Racoon</param>
        /// <param name="callback">Интерфейс, который Module используют для взаимодействия с <see cref="T:Taltavex.Racoon.Modules.Implementation.Contracts.IRacoonCore"/></param>
        public void LoadAction(IActionRecord action, AccessMode mode, IRacoonState state, IRacoonCallback callback)
        {
            try
            {
                if (!_isInitialized)
                    throw new InvalidOperationException("not initialized");

                // Загрузка данных в модель представления
                string sessionData = "";
                // Null session data becomes an empty string, so the view model never receives
                // null. An empty array also decodes to "".
                if (action.SessionData != null)
                {
                    // Invalid UTF-8 bytes are replaced with U+FFFD instead of throwing.
                    sessionData = new UTF8Encoding().GetString(action.SessionData);
                }
                // Loads into the same singleton that the preview and the window are bound to.
                _container.Resolve<NotepadWindowViewModel>().Load(sessionData, mode, callback);
            }
            catch (Exception ex)
            {
                Log(ex);
                throw;
            }
        }

        /// <summary>
        /// Выгружает загруженную запись из журнала действий
        /// </summary>
        public void UnloadAction()
        {
            try
            {
                if (!_isInitialized)
                    throw new InvalidOperationException("not initialized");

                // выгрузка данных из запроса
                _container.Resolve<NotepadWindowViewModel>().Unload();
            }
            catch (Exception ex)
            {
                Log(ex);
                throw;
            }
        }

        /// <summary>
        /// закрытие, освобождение ресурсов
        /// </summary>
        public void Clenaup()
        {
            if (!_isInitialized)
                throw new InvalidOperationException("not initialized");

            // Resetting the flag lets Initialize be called again, and guarded methods throw until
            // it is.
            _isInitialized = false;
            _container = null;
        }

        /// <summary>
        /// Определяет, поддерживает ли модуль предварительный просмотр печати
        /// </summary>
        /// <returns>
        /// Возвращает false, если этот модуль не поддерживает предварительный просмотр печати. Если возвращается false, PD контролирует печать.
        /// </returns>
        public bool SupportsPrintPreview()
        {
            // С этим модулем не связаны печатные формы
            return false;
        }

        /// <summary>
        /// Показывает модальное окно предварительного просмотра модуля, привязанного к объекту Изображение (IResourceRecord) текущей записи Журнала действий
        /// </summary>
        /// <remarks>Эта функция выполняется только, если метод SupportsPrintPreview возвращает true</remarks>
        /// <param name="owner">Дескриптор окна родительского приложения</param>
        /// <exception cref="T:System.NotSupportedException">если метод <see cref="M:Taltavex.Racoon.Modules.AddInView.IModule.SupportsPrintPreview"/> возвращает false</exception>
        public void ShowPrintPreview(IntPtr owner)
        {
            // С этим модулем не связаны печатные формы
            throw new NotSupportedException();
        }

        /// <summary>
        /// Уведомляет, что метод  <see cref="M:Taltavex.Racoon.Modules.Implementation.Contracts.IRacoonCore.GetResource(System.Guid,System.Int32,System.Collections.Generic.Dictionary{System.String,System.String})"/> был выполнен, либо уведомление о том, что произошла ошибка при загрузке файла изображения из хранилища
        /// </summary>
        /// <param name="taskId">Id задачи полученный при вызове метода GetResource(System.Guid,System.Int32,System.Collections.Generic.Dictionary{System.String,System.String}) </param>
        /// <param name="recordId">Id Записи об Изображении, которая была указана, когда был вызван метод GetResource(System.Guid,System.Int32,System.Collections.Generic.Dictionary{System.String,System.String}) </param>
        /// <param name="record">Запись об Изображении, которую запросил метод GetResource(System.Guid,System.Int32,System.Collections.Generic.Dictionary{System.String,System.String})
        /// если она была успешно загружена и пуста в противном случае </param>
        /// <exception cref="T:System.NotSupportedException">если метод <see cref="M:Taltavex.Racoon.Modules.AddInView.IModule.SupportsPrintPreview"/> возвращает false</exception>
        public void LoadResourceCompleted(Guid taskId, int recordId, IResourceRecord record)
        {
            // С этим модулем не связаны печатные формы
            throw new NotSupportedException();
        }

        /// <summary>
        /// Уведомляет, что метод <see cref="M:Taltavex.Racoon.Modules.Implementation.Contracts.IRacoonCore.SaveResourceRecord(System.Guid,System.String,System.Boolean)"/> был выполнен
        /// </summary>
        /// <param name="id">Id задачи полученный в результате вызова метода SaveResourceRecord(System.Guid,System.String,System.Boolean)</param>
        /// <exception cref="T:System.NotSupportedException">если метод <see cref="M:Taltavex.Racoon.Modules.AddInView.IModule.SupportsPrintPreview"/> возвращает false</exception>
        public void SaveResourceCompleted(Guid id)
        {
            // С этим модулем не связаны печатные формы
            throw new NotSupportedException();
        }

        /// <summary>
        /// Подтверждает операцию сохранения данных сессии, произведённую методом <see cref="M:Taltavex.Racoon.Modules.Implementation.Contracts.IRacoonCore.SaveSessionData(System.Byte[])"/> 
        /// </summary>
        /// <param name="success">True, если данные успешно сохранены, и false в противном случае</param>
        public void SaveSessionDataCompleted(bool success)
        {
            try
            {
                // The host may report completion on a non-UI thread. CheckBeginInvokeOnUI runs the
                // call at once on the UI thread and otherwise queues it. A queued call's
                // exceptions do not reach this catch.
                DispatcherHelper.CheckBeginInvokeOnUI(() => _container.Resolve<NotepadWindowViewModel>().SaveCompleted(success));
            }
            catch (Exception ex)
            {
                Log(ex);
                throw;
            }
        }

        /// <summary>
        /// Подтверждает операцию сохранения сессионных данных пользователя, произведенную методом <see cref="M:Taltavex.Racoon.Modules.Implementation.Contracts.IRacoonCore.SaveUserSettings(System.Collections.Generic.List{Taltavex.Racoon.Modules.AddInView.Contracts.IUserSettings})"/>
        /// </summary>
        /// <param name="success">True, если сессионные данные пользователя успешно сохранены, и false в противном случае</param>
        public void SaveUserSettingsCompleted(bool success)
        {
            // не используется
            throw new NotSupportedException();
        }
        #endregion IModule interface methods implementations

        private void Log(Exception ex)
        {
            // The exception is appended with ToString, so the log entry includes the type, message
            // and stack trace.
            if (_initData != null)
                _initData.Log(TraceEventType.Critical, "Error in notepad: " + ex);
        }
    }
}
