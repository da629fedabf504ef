/*
 * A fallback validator that accepts every value and extracts no date of birth or sex. Its display
 * name comes from the translation table under the key Default.
 */
using System;
using Taltavex.Racoon.Data.Validators.Interfaces;
using Taltavex.Racoon.Common;
using Taltavex.Racoon.Infrastructure;

namespace Taltavex.Racoon.Data.Validators.Implementation
{
    class DefaultValidator : ObservableObjectBase, IDefaultValidator
    {
		/// <summary>
		/// ValidatorName depends on the current language, so bindings are told to reread it when
		/// the language changes.
		/// </summary>
		protected override void OnLanguageChanged()
		{
			base.RaisePropertyChanged("ValidatorName");
		}

        public string NumberName
        {
            get { return null; }
        }

        public string ValidatorName
        {
            get { return Translation["Default"]; }
        }

        public ValidatorID ValidatorID
        {
            get { return ValidatorID.Default; }
        }

        public bool IsValid(string value)
        {
            return true;
        }

        public DateTime? GetDateOfBirth(string value)
        {
            return null;
        }

        public Sex? GetSex(string value)
        {
            return null;
        }
    }
}
