/*
 * Identifiers for the available validators: a default one and PESEL.
 */
namespace Taltavex.Racoon.Data.Validators.Interfaces
{
    public enum ValidatorID
    {
        Default,
        PESEL         
    }
}
