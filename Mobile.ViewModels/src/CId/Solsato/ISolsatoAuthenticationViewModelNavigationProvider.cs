/*
 * Offers the two navigation targets of the Solsato authentication flow: the login view and
 * sign-up.
 */
namespace Mobile.ViewModels.CId.Solsato
{
    public interface ISolsatoAuthenticationViewModelNavigationProvider
    {
        void NavigateToLoginView();

        void NavigateToSignUp();
    }
}
