/*
 * Page view model for opening a live account, which hosts a form view model built during
 * initialization. InitializeAsync waits for the settings factory to be ready and builds
 * live-account settings from the current broker configuration's name and plant id. It then creates
 * the form from those settings and registers it for validation. FormViewModel stays null until
 * that finishes, so bindings must handle its absence, and Dispose releases the form only if one
 * was built.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;
using Mobile.Domain.Parameters;
using Mobile.Domain.Tutorial;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Tutorial;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CreateAccount.Live
{
	[Export(typeof(CreateLiveAccountViewModel), InstanceKind.InstancePerDependency)]
	public class CreateLiveAccountViewModel : PageViewModel<CreateLiveAccountViewModelParameters>,
		ICreateLiveAccountViewModel
	{
		[NotNull] private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		[NotNull] private readonly ICreateAccountSettingsFactory _createAccountSettingsFactory;
		[NotNull] private readonly IFactory<ICreateAccountSettings, ICreateLiveAccountFormViewModel> _formViewModelFactory;
		/// <summary>
		/// Null until InitializeAsync completes; it is assigned only through FormViewModel's
		/// private setter, which uses SetProperty.
		/// </summary>
		[CanBeNull] private ICreateLiveAccountFormViewModel _formViewModel;

		public CreateLiveAccountViewModel([NotNull] ICreateAccountSettingsFactory createAccountSettingsFactory,
			[NotNull] IMainThreadDispatcher mainThreadDispatcher,
			[NotNull] IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			[NotNull] IFactory<ICreateAccountSettings, ICreateLiveAccountFormViewModel> formViewModelFactory, 
			[NotNull]IBrokerConfigurationRepository brokerConfigurationRepository,
			[NotNull] IValidationAdapterFactory validationAdapterFactory) : base(
			mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
		{
			_createAccountSettingsFactory = createAccountSettingsFactory;
			_formViewModelFactory = formViewModelFactory;
			_brokerConfigurationRepository = brokerConfigurationRepository;
		}

		[CanBeNull]
		public ICreateLiveAccountFormViewModel FormViewModel
		{
			get => _formViewModel;
			private set => SetProperty(ref _formViewModel, value);
		}

		public override string AnalyticScreenId => "OpenFeaturedBrokerLiveAccount";

		public override string Title => MobileStrings.OpenLiveAccount;

		public IEnumerable<TutorialStep> SupportedSteps { get; } = new[] { TutorialStep.TapOnTradingAccounts_CreateLiveAccountViewModel };
		
		protected override async Task InitializeAsync(CreateLiveAccountViewModelParameters parameters,
			IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);

			// The factory must report ready before CreateLiveAccountSettings is called; the page's
			// cancellation token can end initialization while it waits here.
			await _createAccountSettingsFactory.ReadyAsync(cancellationToken);

			var liveAccountSettings = await _createAccountSettingsFactory.CreateLiveAccountSettings(_brokerConfigurationRepository.CurrentBrokerConfiguration.Name, _brokerConfigurationRepository.CurrentBrokerConfiguration.PlantId);
			FormViewModel = _formViewModelFactory.Create(liveAccountSettings);
			// Adds the form as a validation child of this page.
			AddChildrenForValidation(FormViewModel);
		}

		public override void Dispose()
		{
			// Uses the null-conditional call because the page can be disposed before
			// initialization created the form.
			FormViewModel?.Dispose();
			base.Dispose();
		}
	}
}
