/*
 * Accepts a new profile phone number through a single call that returns nothing.
 */
namespace Mobile.ViewModels.CId.ProfileManagement
{
    public interface IProfilePhoneUpdateDaemon
    {
        void Update(string phoneNumber);
    }
}
