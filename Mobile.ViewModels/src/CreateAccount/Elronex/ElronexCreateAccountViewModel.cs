/*
 * Backs a create-account screen that offers demo and live account entry points and a line showing
 * the signed-in user's email. The two commands delegate to the demo and live page services, which
 * also decide whether each command is enabled. Sign-in, sign-out and profile events recompute the
 * email line. Server authentication sets the navigation back stack to the trade app. Dispose
 * releases the commands and removes every handler added in the constructor.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CreateAccount.Elronex
{
   [Export(typeof(IElronexCreateAccountViewModel), typeof(ElronexCreateAccountViewModel), InstanceKind.Transient)]
   public sealed class ElronexCreateAccountViewModel : ViewModel, IElronexCreateAccountViewModel
   {
      private readonly IBuildConfiguration _buildConfiguration;
      private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;

      private readonly ICalculatedField<string> _idString;
      private readonly INavigationService _navigationService;
      private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;

      public ElronexCreateAccountViewModel(IBuildConfiguration buildConfiguration, ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
         IOpenDemoAccountPageService openDemoAccountPageService, IOpenLiveAccountPageService openLiveAccountPageService,
         IServerConnectionStatusProvider serverConnectionStatusProvider, INavigationService navigationService)
      {
         _buildConfiguration = buildConfiguration;
         _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
         _serverConnectionStatusProvider = serverConnectionStatusProvider;
         _navigationService = navigationService;
         // ShowOpenDemoAccountPage is wrapped in a lambda that returns its task. Each can-execute
         // query re-reads the allow flag from the service.
         DemoAccountPageCommand = new MobileRelayCommand(() => openDemoAccountPageService.ShowOpenDemoAccountPage(), () => openDemoAccountPageService.IsDemoAccountCreationAllowed);
         LiveAccountPageCommand = new MobileRelayCommand(openLiveAccountPageService.ShowOpenLiveAccountPage, () => openLiveAccountPageService.IsLiveAccountCreationAllowed);

         // Recomputed through Refresh whenever the CId provider reports a login, sign-out or
         // profile update.
         _idString = CalculatedFields.CreateCalculatedField(this, nameof(IdString), CalculateIdString);
         _serverConnectionStatusProvider.Authenticated += OnServerConnectionAuthenticated;
         _cIdMainConnectionStatusProvider.LoggedIn += OnCIdMainConnectionStatusProviderLoggedIn;
         _cIdMainConnectionStatusProvider.SignedOut += OnCIdMainConnectionStatusProviderSignedOut;
         _cIdMainConnectionStatusProvider.ProfileUpdated += OnCIdMainConnectionStatusProviderProfileUpdated;
         // Computed once at construction, so a user who is already signed in appears at once.
         _idString.Refresh();
      }

      public IMobileCommand DemoAccountPageCommand { get; }
      public IMobileCommand LiveAccountPageCommand { get; }
      public string IdString => _idString.Value;
      public string AnalyticScreenId => "ElronexCreateAccount";
      public string Title => string.Empty;

      private void OnServerConnectionAuthenticated(AuthenticatedArgs authenticatedArgs)
      {
         // Once the server connection authenticates, the back stack is set to the trade app with
         // new, empty parameters.
         _navigationService.SetBackStack(typeof(TradeAppViewModel), new TradeAppViewModelParameters());
      }

      private void OnCIdMainConnectionStatusProviderLoggedIn(CIdLoggedInEventArgs cIdLoggedInEventArgs)
      {
         _idString.Refresh();
      }

      private void OnCIdMainConnectionStatusProviderSignedOut()
      {
         _idString.Refresh();
      }

      private void OnCIdMainConnectionStatusProviderProfileUpdated()
      {
         _idString.Refresh();
      }

      private string CalculateIdString()
      {
         if (_cIdMainConnectionStatusProvider.LoggedInUser != null)
            return _buildConfiguration.MiriNexIdName + ": " + _cIdMainConnectionStatusProvider.LoggedInUser.Email;
         return string.Empty;
      }

      public void Dispose()
      {
         // Disposes both commands, then removes each event subscription made in the constructor,
         // so the providers no longer hold references to this view model.
         DemoAccountPageCommand.Dispose();
         LiveAccountPageCommand.Dispose();

         _serverConnectionStatusProvider.Authenticated -= OnServerConnectionAuthenticated;
         _cIdMainConnectionStatusProvider.LoggedIn -= OnCIdMainConnectionStatusProviderLoggedIn;
         _cIdMainConnectionStatusProvider.SignedOut -= OnCIdMainConnectionStatusProviderSignedOut;
         _cIdMainConnectionStatusProvider.ProfileUpdated -= OnCIdMainConnectionStatusProviderProfileUpdated;
      }
   }
}
