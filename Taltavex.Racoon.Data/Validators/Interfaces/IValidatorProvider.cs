/*
 * Contract that lists the validators, holds a settable current one, and looks one up by
 * ValidatorID.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Taltavex.Racoon.Data.Validators.Interfaces
{
    public interface IValidatorProvider : INotifyPropertyChanged
    {
        IValidator Current { get; set; }
        List<IValidator> AllValidators { get; }

        IValidator GetValidator(ValidatorID id);
    }
}
