/*
 * Contract for checking an ID number string and reading a date of birth and a sex from it; both
 * reads return nullable values.
 */
using System;
using Taltavex.Racoon.Common;
using System.ComponentModel;

namespace Taltavex.Racoon.Data.Validators.Interfaces
{
    public interface IValidator : INotifyPropertyChanged
    {
        String NumberName { get; }
        String ValidatorName { get; }
        ValidatorID ValidatorID { get; }
    
        bool IsValid(String idString);

        DateTime? GetDateOfBirth(String idString);
        Sex? GetSex(String idString);
    }
}
