/*
 * Page view model for opening a demo account. During asynchronous initialization it waits for the
 * account settings factory to be ready. It then builds demo settings for the current broker
 * configuration, creates the form view model from them and registers the form for validation.
 * FormViewModel stays null until initialization finishes, so bindings and Dispose must allow for
 * that.
 */
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;
using Mobile.Domain.Parameters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CreateAccount.Demo
{
   /// <summary>
   /// Exported under its concrete type, which is the type the demo page service pushes onto
   /// navigation.
   /// </summary>
   [Export(typeof(CreateDemoAccountViewModel), InstanceKind.Transient)]
   public class CreateDemoAccountViewModel : PageViewModel<CreateDemoAccountViewModelParameters>, ICreateDemoAccountViewModel
   {
      private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
      private readonly ICreateAccountSettingsFactory _createAccountSettingsFactory;
      private readonly IFactory<ICreateAccountSettings, ICreateDemoAccountFormViewModel> _formViewModelFactory;
      private ICreateDemoAccountFormViewModel _formViewModel;

      public CreateDemoAccountViewModel(ICreateAccountSettingsFactory createAccountSettingsFactory, IMainThreadDispatcher mainThreadDispatcher,
         IPrivateCancellationTokenFactory privateCancellationTokenFactory, IFactory<ICreateAccountSettings, ICreateDemoAccountFormViewModel> formViewModelFactory,
         IBrokerConfigurationRepository brokerConfigurationRepository, IValidationAdapterFactory validationAdapterFactory)
         : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
      {
         _createAccountSettingsFactory = createAccountSettingsFactory;
         _formViewModelFactory = formViewModelFactory;
         _brokerConfigurationRepository = brokerConfigurationRepository;
      }

      public ICreateDemoAccountFormViewModel FormViewModel
      {
         get => _formViewModel;
         // SetProperty raises a change notification, so the page binds to the form once it
         // appears.
         private set => SetProperty(ref _formViewModel, value);
      }

      public override string AnalyticScreenId => "OpenDemoAccount";
      public override string Title => MobileStrings.OpenDemoAccount;

      protected override async Task InitializeAsync(CreateDemoAccountViewModelParameters parameters, IPublicCancellationToken cancellationToken)
      {
         await base.InitializeAsync(parameters, cancellationToken);

         // Settings can only be created once the factory is ready, so readiness is awaited first
         // with the page's cancellation token.
         await _createAccountSettingsFactory.ReadyAsync(cancellationToken);
         var settings = await _createAccountSettingsFactory.CreateDemoAccountSettings(_brokerConfigurationRepository.CurrentBrokerConfiguration.ImmutableSimplifiedName, _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId);
         FormViewModel = _formViewModelFactory.Create(settings);
         // Form errors become part of this page's validation state.
         AddChildrenForValidation(FormViewModel);
      }

      public override void Dispose()
      {
         // Null-conditional because disposal can happen before initialization has created the
         // form.
         FormViewModel?.Dispose();
         base.Dispose();
      }
   }
}
