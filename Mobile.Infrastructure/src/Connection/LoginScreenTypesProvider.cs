/*
 * Resolves, once per instance, which view model types serve as the login and sign-up screens for
 * the current build. Both properties trigger the same lazy initialization on first read and then
 * return the cached values, so later changes to the build configuration are not picked up.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.ViewModels.CId.WebView;
using System;

namespace Mobile.Infrastructure.Connection
{
    [Export(InstanceKind.SingleInstance, As = typeof(ILoginScreenTypesProvider))]
    public class LoginScreenTypesProvider : ILoginScreenTypesProvider
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private Type _loginViewModelType;
        private Type _signUpViewModelType;

        public LoginScreenTypesProvider(IBuildConfiguration buildConfiguration)
        {
            // The configuration is only read on first property access, not here.
            _buildConfiguration = buildConfiguration;
        }

        public Type LoginViewModelType
        {
            get
            {
                InitViewModelTypesIfNeeded();
                return _loginViewModelType;
            }
        }

        public Type SignUpViewModelType
        {
            get
            {
                InitViewModelTypesIfNeeded();
                return _signUpViewModelType;
            }
        }

        private void InitViewModelTypesIfNeeded()
        {
            // A non-null login type marks initialization as done; every branch below sets both
            // fields together, so the sign-up type is never null once this returns.
            if (_loginViewModelType != null)
            {
                return;
            }

            // Checked in priority order: Elronex broker, then custom Solsato screen, then broker
            // OAuth, then the default CId screens.
            if (_buildConfiguration.IsElronexBroker)
            {
                _loginViewModelType = typeof(Mobile.ViewModels.CId.Elronex.ElronexLoginViewModel);
                // Elronex builds keep their own login screen but use the generic CId sign-up.
                _signUpViewModelType = typeof(Mobile.ViewModels.CId.CIdCreateAccountViewModel);
            }
            else if (_buildConfiguration.CustomSolsatoAuthScreen)
            {
                // The same type fills both roles, so LoginScreenService tells the two views apart
                // by the parameter it passes.
                _loginViewModelType = typeof(Mobile.ViewModels.CId.Solsato.SolsatoAuthenticationViewModel);
                _signUpViewModelType = typeof(Mobile.ViewModels.CId.Solsato.SolsatoAuthenticationViewModel);
            }
            else if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                // The one OAuth web view model serves as both sign-in and sign-up.
                _loginViewModelType = typeof(OAuthWebViewSignInViewModel);
                _signUpViewModelType = typeof(OAuthWebViewSignInViewModel);
            }
            else
            {
                _loginViewModelType = typeof(Mobile.ViewModels.CId.CIdLoginViewModel);
                _signUpViewModelType = typeof(Mobile.ViewModels.CId.CIdCreateAccountViewModel);
            }
        }
    }
}
