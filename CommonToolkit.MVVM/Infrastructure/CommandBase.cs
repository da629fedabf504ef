/*
 * Abstract WPF command that also raises property changes, so its Key and Modifiers can be
 * data-bound. Subclasses supply CanExecute and Execute. AddKeyBinding attaches a KeyBinding to an
 * element whose gesture follows those two properties, so later changes to Key or Modifiers
 * retarget the shortcut.
 */
using System;
using System.Windows.Data;
using System.Windows.Input;
using MvvmFoundation.Wpf;

namespace CommonToolkit.MVVM.Infrastructure
{
	public abstract class CommandBase : ObservableObject, ICommand
	{
		protected CommandBase()
		{
		}

        public abstract bool CanExecute(object parameter);

        public abstract void Execute(object parameter);

		Key key;
		ModifierKeys modifiers;

        public Key Key
		{
			get
			{
				return key;
			}
			set
			{
				// PropertyChanged is raised only on a real change, which avoids needless binding
				// updates.
				if (key != value)
				{
					key = value;
					RaisePropertyChanged("Key");
				}
			}
		}

        public ModifierKeys Modifiers
		{
			get
			{
				return modifiers;
			}
			set
			{
				if (modifiers != value)
				{
					modifiers = value;
					RaisePropertyChanged("Modifiers");
				}
			}
		}
    
        /// <summary>
        /// Handlers are forwarded to CommandManager.RequerySuggested, so WPF decides when
        /// CanExecute is queried again.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        internal void AddKeyBinding(System.Windows.UIElement uiElement)
        {
            KeyBinding keyBinding = new KeyBinding();
            keyBinding.Command = this;

            // Binding with this command as Source keeps the KeyBinding's Key and Modifiers live
            // rather than copied once.
            Binding keyPropertyBinding = new Binding("Key");
            keyPropertyBinding.Source = this;
            System.Windows.Data.BindingOperations.SetBinding(keyBinding, KeyBinding.KeyProperty, keyPropertyBinding);

            Binding modifiersPropertyBinding = new Binding("Modifiers");
            modifiersPropertyBinding.Source = this;
            System.Windows.Data.BindingOperations.SetBinding(keyBinding, KeyBinding.ModifiersProperty, modifiersPropertyBinding);

            uiElement.InputBindings.Add(keyBinding);
        }

	}
}
