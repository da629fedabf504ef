/*
 * Drives the note editor. It holds the text, tracks unsaved edits, and turns the save, print and
 * close commands into calls on a host callback and the window manager. A save runs in two steps:
 * BeginSave marks the model busy, records whether to close, and passes the UTF-8 bytes of Text to
 * the callback; SaveCompleted then clears the busy and unsaved flags and may close the window.
 * Load must run before saving or printing, because it supplies the callback and container those
 * paths use. In panel mode, saving only raises NoteChanged and closing does nothing.
 */
using System;
using System.Text;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Unity;
using CommonToolkit.MVVM.Contract;
using System.Windows;
using Taltavex.Racoon.Modules.AddInView;
using Taltavex.Racoon.Modules.AddInView.Contracts;

namespace Taltavex.Notepad.Main.ViewModels
{
	public class NotepadWindowViewModel : ViewModelBase, IWindowViewModel, INotepadWindowViewModel
    {
		[Dependency]
		public ITranslationManager Translation { get; set; }

		[Dependency]
		public IMessageBoxService MessageBoxService { get; set; }

        [Dependency]
        public IModalWindowManager WindowManager { get; set; }

        [Dependency]
        public IUnityContainer Container { get; set; }

		private string _text = "";
		public string Text 
		{
			get { return _text; }
			set
			{
				_text = value;

				// Every assignment counts as an edit, even one that keeps the same text, which is
				// why Load and Unload reset the flag after assigning.
				_hasUnsavedChanges = true;

				RaisePropertyChanged("Text");
			}
		}

		public bool IsWindowOpened { private get; set; }
		/// <summary>
		/// _hasUnsavedChanges decides whether closing asks the user first; _closeOnSaveSuccess is
		/// read later by SaveCompleted to decide whether to close.
		/// </summary>
		private bool _hasUnsavedChanges = false;
		private bool _closeOnSaveSuccess = false;

		/// <summary>
		/// Set by Load; Print and LoadPrintData resolve from this field, which the Racoon form of
		/// Load fills from the injected Container.
		/// </summary>
		private IUnityContainer _container;
		private INotepadCallback _callback;
        private bool _isReadOnly = false;
		private bool _isWorking;

		public bool IsReadOnly
		{
			get { return _isReadOnly; }
			set
			{
				if (value != _isReadOnly)
				{
					_isReadOnly = value;
					RaisePropertyChanged("IsReadOnly");
				}
			}
		}

        private bool _notInEmbeddedMode = true;
		public bool NotInEmbeddedMode
		{
			get { return _notInEmbeddedMode; }
			set
			{
				if (value != _notInEmbeddedMode)
				{
                    _notInEmbeddedMode = value;
					RaisePropertyChanged("NotInEmbeddedMode");
				}
			}
        }

        private bool _notInPanelMode = true;
        public bool NotInPanelMode
        {
            get { return _notInPanelMode; }
            set
            {
                if (value != _notInPanelMode)
                {
                    _notInPanelMode = value;
                    RaisePropertyChanged("NotInPanelMode");
                }
            }
        }

        public bool IsWorking
		{
			get { return _isWorking; }
			private set
			{
				if (value != _isWorking)
				{
					_isWorking = value;
					RaisePropertyChanged("IsWorking");
				}
			}
		}

        private RelayCommand _save;
        public RelayCommand SaveCommand
		{
			get 
			{
                if (_save == null)
                    _save = new RelayCommand(Save);
                return _save;
			}
		}

		void Save()
		{
			// Outside panel mode the note is saved through the callback and the window stays open;
			// in panel mode the save is left to whoever handles NoteChanged.
			if (NotInPanelMode)
			{
				BeginSave( false);
			}
			else
			{
				if (NoteChanged != null)
					NoteChanged(this, null);
			}
		}

        private RelayCommand _print;
        public RelayCommand PrintCommand
        {
            get
            {
                if (_print == null)
                    _print = new RelayCommand(Print);
                return _print;
            }
        }

        void Print()
        {
            // The text goes into the print view model before its window opens. Where the container
            // registers PrintingWindowViewModel as a single instance, as NotepadWrapper does, the
            // window shows this text.
            LoadPrintData();

            try
            {
                var windowManager = _container.Resolve<IModalWindowManager>();
                windowManager.ShowModalWindow<PrintingWindowViewModel>();
            }
            catch (Exception ex)
            {
                // A failure to open the print window is shown to the user instead of propagating.
                MessageBox.Show(ex.Message);
            }
        }

        private RelayCommand _saveAndExit;
        public RelayCommand SaveAndExitCommand
		{
			get 
			{
                if (_saveAndExit == null)
                    _saveAndExit = new RelayCommand( SaveAndExit );
                return _saveAndExit;
			}
		}

		void SaveAndExit()
		{
			BeginSave( true );
		}

        RelayCommand _closeModuleCommand;
        public RelayCommand CloseModuleCommand
		{
			get
			{
                if (_closeModuleCommand == null)
                    _closeModuleCommand = new RelayCommand(CloseModule);
				return _closeModuleCommand;
			}
		}

        void CloseModule()
		{
            // In panel mode this command does nothing.
            if (!NotInPanelMode)
                return;

			if (_hasUnsavedChanges)
			{
				// Yes saves and closes only once SaveCompleted reports success; No closes without
				// saving; Cancel keeps the window open.
				var result = MessageBoxService.ShowYesNoCancel(Translation["MessageBody_UnsavedChanges"], Translation["MessageTitle_ConfirmOperation"]);
				
				switch(result)
				{
					case MessageBoxResult.Cancel:
						break;

					case MessageBoxResult.Yes:
						BeginSave(true);
						break;

					case MessageBoxResult.No:
						WindowManager.CloseCurrentWindow(true);
						break;
				}
			}
			else
			{
				WindowManager.CloseCurrentWindow( true );			
			}
		}

		private void BeginSave(bool closeOnSuccess)
		{
            IsWorking = true;
            _closeOnSaveSuccess = closeOnSuccess;

            // Throws if Load never set a callback or Unload cleared it. In the NotepadWrapper
            // path, SaveRequested calls SaveCompleted(true) inside this call, so IsWorking is
            // already false again when it returns.
            _callback.SaveSessionData(new UTF8Encoding().GetBytes(Text)); // this will cause execution of 'SaveCompleted()'
		}

        /// <summary>
        /// Turning NotInPanelMode off reroutes Save to NoteChanged and makes CloseModule do
        /// nothing.
        /// </summary>
        public void PanelMode()
        {
            NotInEmbeddedMode = false;
            NotInPanelMode = false;
        }

        public void LoadPrintData()
        {
            _container.Resolve<PrintingWindowViewModel>().LoadData(Text);
        }

		public void Load(string text, INotepadCallback callback, IUnityContainer container)
		{
			_callback = callback;
			_container = container;

			Text = text;

			// Assigning Text marks the note as changed, so the flag is cleared afterwards: freshly
			// loaded text is not an unsaved edit.
			_hasUnsavedChanges = false;
		}

		/// <summary>
		/// Racoon add-in form: saves go back to the host through callback, and a read-only access
		/// mode makes the note read-only.
		/// </summary>
		public void Load(string text, AccessMode mode, IRacoonCallback callback)
		{
			var notepadCallback = new NotepadCallback();
			// The handler runs after SaveSessionData has stored Data, and forwards those bytes to
			// the host with a new DataType.
			notepadCallback.SaveRequested += (s, e) => callback.SaveSessionData(notepadCallback.Data, new DataType());
			Load(text, notepadCallback, Container);
			// Any access mode other than ReadOnly leaves the note editable.
			IsReadOnly = mode == AccessMode.ReadOnly;
		}

		public void Unload()
		{
			// Without a callback, a save throws until Load runs again.
			_callback = null;
			Text = "";
			_hasUnsavedChanges = false;
		}

		public void SaveCompleted(bool success)
		{
			IsWorking = false;

			// On failure the note stays marked unsaved and the window stays open, whatever
			// closeOnSuccess was.
			if (!success)
			{
				MessageBoxService.ShowInformation(Translation["MessageBody_UnableToSave"], Translation["MessageTitle_OperationError"]);
				return;
			}

			_hasUnsavedChanges = false;

			if (_closeOnSaveSuccess)
				WindowManager.CloseCurrentWindow(true);
		}

		/// <summary>
		/// Raised by Save in panel mode, with null event arguments.
		/// </summary>
		public event EventHandler NoteChanged;
	}
}
