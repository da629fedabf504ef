/*
 * Base class for INotifyPropertyChanged: subclasses call RaisePropertyChanged with a property's
 * name, and in DEBUG builds can check that name with VerifyPropertyName.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;


namespace MvvmFoundation.Wpf
{
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        #region Constructor

        protected ObservableObject()
        {
        }

        #endregion


        protected void RaisePropertyChanged(String propertyName)
        {
            // The local copy keeps a handler that unsubscribes after the null check from leaving a
            // null delegate to invoke.
            PropertyChangedEventHandler handler = this.PropertyChanged;

            if (handler != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }


        /// <summary>
        /// Conditional DEBUG removes calls from other builds. A null or empty name passes, and an
        /// unknown name throws only when ThrowOnInvalidPropertyName is true.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(String propertyName)
        {
            // Verify that the property name matches a real, public, instance property on this object.
            if (String.IsNullOrEmpty(propertyName))
            {
                return;
            }

            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                String msg = "Invalid property name: " + propertyName;

                if (this.ThrowOnInvalidPropertyName)
                {
                    throw new ArgumentException(msg);
                }
            }
        }


        protected virtual Boolean ThrowOnInvalidPropertyName { get; private set; }


        public event PropertyChangedEventHandler PropertyChanged;
    }
}
