using System;
using Taltavex.Racoon.Data.Validators.Interfaces;
using Taltavex.Racoon.Common;
using Taltavex.Racoon.Infrastructure;
using System.Runtime.CompilerServices;

namespace Taltavex.Racoon.Data.Validators.Implementation
{
    /// <summary>
    /// Validator that accepts any identity number and derives nothing from it, for use when no
    /// national ID check is wanted.
    /// </summary>
    class DefaultValidator : ObservableObjectBase, IDefaultValidator
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLanguageChanged()
		{
			// ValidatorName is translated, so it must be re-raised when the language changes.
			base.RaisePropertyChanged("ValidatorName");
		}

        public string NumberName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        public string ValidatorName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Translation["Default"]; }
        }

        public ValidatorID ValidatorID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ValidatorID.Default; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValid(string value)
        {
            // Every value passes, including null and empty strings.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime? GetDateOfBirth(string value)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sex? GetSex(string value)
        {
            return null;
        }
    }
}
