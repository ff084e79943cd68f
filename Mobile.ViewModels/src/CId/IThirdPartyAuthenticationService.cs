using System.Threading.Tasks;
using Mobile.Domain.Connection;

namespace Mobile.ViewModels.CId
{
    /// <summary>
    /// Provides signing in with a third party account like Facebook, Google, Apple account, etc
    /// </summary>
    public interface IThirdPartyAuthenticationService
    {
        /// <summary>
        /// Every provider takes the same keep-logged-in flag and returns the same result type, so
        /// callers can treat them alike.
        /// </summary>
        Task<CIdAuthenticationResult> LoginWithFacebookAsync(bool keepLoggedIn);

        Task<CIdAuthenticationResult> LoginWithGoogleAccountAsync(bool keepLoggedIn);

        Task<CIdAuthenticationResult> LoginWithAppleAccountAsync(bool keepLoggedIn);
    }
}
