/*
 * Page for creating an account at a chosen broker. The user picks a broker from a UI-thread
 * collection, switches between live and demo, then fills the matching form or uses a link command.
 * Loading flags cover broker configuration and GUI settings. Each account type has separate
 * allowed, in-app-allowed and web-view flags.
 */
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.Domain.Async;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CreateAccount
{
	public interface ICreateCrossBrokerAccountViewModel : IPageViewModel, IAnalyticIdProvider, IAsyncInitialization, IViewModelWithValidation
	{
		UIThreadCollection<IBrokerSelectorViewModel> Brokers { get; }

		/// <summary>
		/// May be null. The setter is marked UsedImplicitly, so it is written by code that analysis
		/// does not see.
		/// </summary>
		[CanBeNull]
		IBrokerSelectorViewModel SelectedBroker { [UsedImplicitly] set; get; } 

		bool IsBrokerConfigurationLoading { get; }
		bool IsGuiSettingsLoading { get; }

		bool IsLiveSelected { [UsedImplicitly] set; get; }
		bool IsDemoSelected { [UsedImplicitly] set; get; }

		bool IsLiveAccountCreationAllowed { get; }
		bool IsDemoAccountCreationAllowed { get; }

		bool IsLiveAccountInAppCreationAllowed { get; }
		bool IsDemoAccountInAppCreationAllowed { get; }

		/// <summary>
		/// May be null, as may DemoFormViewModel below, so check both before binding into them.
		/// </summary>
		[CanBeNull]
		ICreateLiveAccountFormViewModel LiveFormViewModel { get; }

		[CanBeNull]
		ICreateDemoAccountFormViewModel DemoFormViewModel { get; }

		IMobileCommand CreateLiveAccountByLinkCommand { get; }
		IMobileCommand CreateDemoAccountByLinkCommand { get; }
		IMobileCommand SelectBrokerCommand { get; }

		bool IsUsingWebViewForDemoAccountCreation { get; }
		bool IsUsingWebViewForLiveAccountCreation { get; }
	}
}
