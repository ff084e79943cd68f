/*
 * Stores a settable flag telling whether the registration screen is being opened for the first
 * time.
 */
namespace Mobile.ViewModels.CId
{
    public interface IRegistrationScreenOpenedPersistService
    {
        bool IsFirstOpening { get; set; }
    }
}
