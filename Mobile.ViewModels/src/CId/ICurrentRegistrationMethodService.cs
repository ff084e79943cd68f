/*
 * Holds the registration method currently chosen for a CId account, readable and writable.
 */
using Mobile.Domain.CId;

namespace Mobile.ViewModels.CId
{
    public interface ICurrentRegistrationMethodService
    {
        CIdAccountRegistrationMethod RegistrationMethod { get; set; }
    }
}
