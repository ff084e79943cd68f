/*
 * Singleton that answers whether the user has logged in before by reading the WasLoggedIn flag of
 * the memento service. CIdAuthenticationViewModelBase sets that flag after each successful login.
 */
namespace Mobile.ViewModels.CId
{
    using Core.Container.Attributes;

    [Export(InstanceKind.Singleton, typeof(ICIdAuthenticationService))]
    public class CIdAuthenticationService : ICIdAuthenticationService
    {
        private readonly ICIdAuthenticationViewModelMementoService _authenticationViewModelMementoService;

        public CIdAuthenticationService(
            ICIdAuthenticationViewModelMementoService authenticationViewModelMementoService)
        {
            _authenticationViewModelMementoService = authenticationViewModelMementoService;
        }

        public bool IsUserWasLoggedIn()
        {
            return _authenticationViewModelMementoService.WasLoggedIn;
        }
    }
}
