/*
 * Hosts the notepad as a standalone modal dialog. Setup must run first: it builds a container with
 * single-instance services and view models, pairs each window with its view model, and loads the
 * translations. ShowEditCommentWindow then loads the note into the shared view model, using a
 * callback that completes every save at once. It shows the window modally and, once the window
 * closes, decodes the last saved bytes as UTF-8.
 */
using System;
using System.Text;
using Unity;
using Unity.Lifetime;
using Taltavex.Notepad.Main.ViewModels;
using Taltavex.Notepad.Main.Views;
using CommonToolkit.MVVM.Implementation;
using CommonToolkit.MVVM.Contract;
using CommonToolkit.MVVM.Implementation.Localization;

namespace Taltavex.Notepad.Main.Wrapper
{
	public class NotepadWrapper : INotepadWrapper
	{
        IUnityContainer _container;

		INotepadCallback _notepadCallback;

		public void Setup(string language, Action<System.Diagnostics.TraceEventType, string> logMethod)
		{
            _container = new UnityContainer();
            _container.RegisterType<ITranslationManager, TranslationManager>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IMessageBoxService, MessageBoxService>( new ContainerControlledLifetimeManager() );
            _container.RegisterType<IModalWindowManager, ModalWindowManager>( new ContainerControlledLifetimeManager() );
            // Because these view models are single instances, every call to ShowEditCommentWindow
            // reuses the same editor and print models, and Load resets the text each time.
            _container.RegisterType<NotepadWindowViewModel>(new ContainerControlledLifetimeManager());
            _container.RegisterType<PrintingWindowViewModel>(new ContainerControlledLifetimeManager());

            _container.Resolve<IModalWindowManager>()
                                .SetResolveMethod( ( t ) => { return _container.Resolve( t ); } )
                                .RegisterWindow<NotepadWindow, NotepadWindowViewModel>( false );
			
			_container.Resolve<IModalWindowManager>()
								.SetResolveMethod( ( t ) => { return _container.Resolve( t ); } )
								.RegisterWindow<PrintingWindow, PrintingWindowViewModel>( false );

            _container.Resolve<ITranslationManager>().LoadLanguages(Helpers.GetAbsolutePath( "Translations\\Notepad" ));
		}


		public string ShowEditCommentWindow( string notes, bool readOnly )
		{
			var viewModel = _container.Resolve<NotepadWindowViewModel>();
			viewModel.NotInEmbeddedMode = false;
			viewModel.IsReadOnly = readOnly;

			_notepadCallback = new NotepadCallback();
			// Each save completes synchronously with success, so SaveAndExit closes the window and
			// the saved bytes remain in Data.
			_notepadCallback.SaveRequested += ( s, e ) => { viewModel.SaveCompleted( true ); };
			viewModel.Load( notes, _notepadCallback, _container );

			var windowManager = _container.Resolve<IModalWindowManager>();
			windowManager.SetOwnerWindow( IntPtr.Zero ); 
			windowManager.ShowModalWindow<NotepadWindowViewModel>();

			// Null when the user never saved, even if the text was edited.
			if ( _notepadCallback.Data == null )
				return null;

			return new UTF8Encoding().GetString(_notepadCallback.Data);
		}
	}
}
