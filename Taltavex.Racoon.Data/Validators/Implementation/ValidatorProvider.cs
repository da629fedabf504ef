/*
 * Offers the PESEL and default validators and remembers the selected one in the local settings
 * under ValidatorID. Current is resolved on each read and falls back to PESEL when nothing is
 * stored. Assigning Current saves the choice at once and raises a change notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Taltavex.Racoon.Infrastructure;
using Taltavex.Racoon.Data.Validators.Interfaces;
using Microsoft.Practices.Unity;
using Taltavex.Racoon.Data.Settings.Interfaces;

namespace Taltavex.Racoon.Data.Validators.Implementation
{
	public class ValidatorProvider : ObservableObjectBase, IValidatorProvider
	{
		readonly List<IValidator> _validators;	

		[Microsoft.Practices.Unity.Dependency]
		public IRacoonLocalSettingsManager LocalSettings { get; set; }

		public ValidatorProvider(IPESELValidator peselValidator, IDefaultValidator defaultValidator)
		{
			_validators = new List<IValidator>();
			_validators.Add(peselValidator);
			_validators.Add(defaultValidator);
		}

		public IValidator Current
		{
			get
			{
				string id = LocalSettings.GetValue(LocalSettingID.ValidatorID);
				ValidatorID vid;
				if (id == null) { vid = GetDefaultValidatorID(); }
				else { vid = (ValidatorID)Enum.Parse(typeof(ValidatorID), id); }
				return GetValidator(vid);
			}
			set
			{
				LocalSettings.SetValue(LocalSettingID.ValidatorID, value.ValidatorID.ToString());
				LocalSettings.SaveSettings();
				RaisePropertyChanged("Current");
			}
		}

		public List<IValidator> AllValidators
		{
			get { return _validators; }
		}

		public IValidator GetValidator(ValidatorID id)
		{
			// First throws InvalidOperationException if no registered validator has this ID.
			return AllValidators.Where(v => v.ValidatorID == id).First();
		}

		ValidatorID GetDefaultValidatorID()
		{
			return ValidatorID.PESEL;
		}
	}
}
