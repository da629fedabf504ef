using System;
using System.Reflection;
using CommonToolkit.MVVM.Utilities;
using Microsoft.Practices.Unity;
using Taltavex.Audiometer.Common;
using Taltavex.Audiometer.DataLayer;
using Taltavex.Audiometer.Logic;
using Taltavex.Audiometer.Logic.Services;
using Taltavex.Audiometer.Logic.Utils;
using Taltavex.Audiometer.Printing;
using Taltavex.Audiometer.Settings;
using Taltavex.Audiometer.ViewModels;
using Taltavex.Audiometer.ViewModels.Tests.Disabled;
using Taltavex.Audiometer.ViewModels.Tests.Impedans;
using Taltavex.Audiometer.ViewModels.Tests.Langenbeck;
using Taltavex.Audiometer.ViewModels.Tests.Stapedialis;
using Taltavex.Audiometer.ViewModels.Tests.Tonal;
using Taltavex.Audiometer.ViewModels.Tests.Vestibular;
using Taltavex.Notepad.Main;

namespace Taltavex.Audiometer.Initialization
{
    public class ModuleInitializator
    {
        private bool _isInitialized;        

        private IUnityContainer _container;

        /// <summary>
        /// Throws if called before initialization or twice; turns the accessibility shortcut keys
        /// back on, drops the container and clears the flag so a later initialization can run
        /// again.
        /// </summary>
        public void Cleanup()
        {
            if (!_isInitialized)
            {
                throw new InvalidOperationException("Module is not initialized");
            }

            KeyboardUtils.ToggleAccessibilityShortcutKeys(true);
            _container = null;            
            _isInitialized = false;
        }

        public bool IsInitialized
        {
            get
            {
                return _isInitialized;
            }
        }

        /// <summary>
        /// Assembly resolve handler: looks for the requested library in this library's folder;
        /// returns null when it is skipped or cannot be loaded.
        /// </summary>
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            return FileUtils.LoadAssembly(args.Name);
        }
    }
}
