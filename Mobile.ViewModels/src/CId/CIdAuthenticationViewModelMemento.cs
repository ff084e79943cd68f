/*
 * Persisted root state for the authentication screen: the EmailOrPellaro input, the logged-in
 * flag, and the phone owner id and number.
 */
namespace Mobile.ViewModels.CId
{
    using Domain.Persistence;

    /// <summary>
    /// Стейт, содержащий MVVM состояние для CIdAuthenticationView
    /// </summary>
    public class CIdAuthenticationViewModelMemento : IRootMemento
    {
        public string EmailOrPellaro { get; set; }

        public bool WasLoggedIn { get; set; }

        public long? PhoneOwnerId { get; set; }

        public string PhoneNumber { get; set; }
    }
}
