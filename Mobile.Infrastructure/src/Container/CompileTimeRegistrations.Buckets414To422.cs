/*
 * Answers container lookups for one requested service type at a time. Each GetRegistrationsNNN
 * method compares the type's FullName against a fixed list of strings. On the first match it
 * passes four things to CreateRegistrations: a concrete implementation type, an InstanceKind, an
 * Owned flag and the service types to expose. When no string matches, the method returns the
 * shared EmptyArray instead of null. The methods keep no state, and every SingleInstance entry
 * here is paired with Owned.No and every PerResolveContext entry with Owned.Yes.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.Indicators;
using Mobile.Connection.Connection.Factories;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Mobile.Domain.Partner;
using Mobile.Domain.Repositories.Countries;
using Mobile.Domain.Timers;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.ValueSources;
using Mobile.Infrastructure.Automate;
using Mobile.Infrastructure.Connection.AutoConnect;
using Mobile.Infrastructure.Copy.Followers.Equity;
using Mobile.Infrastructure.Copy.Followers.FundsManagement;
using Mobile.Infrastructure.Invite.SponsorProducts;
using Mobile.Infrastructure.Pushes;
using Mobile.Infrastructure.Repositories.Countries;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Mobile.Infrastructure.Server.Partners;
using Mobile.Infrastructure.Server.ProfileManagement.Translation;
using Mobile.Infrastructure.Timers;
using Mobile.Infrastructure.Translators;
using Mobile.Infrastructure.Tutorial;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems;
using Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Apps.Invite.Partner;
using Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.Charts;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Controls.ColorPicker.Standard;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items.SwitchToLiveAccount;
using Mobile.ViewModels.Kyc.Sections.Details;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.MaintenanceMode;
using Mobile.ViewModels.Services.AutoConnect;
using Mobile.ViewModels.Settings.ContactForm;
using Mobile.ViewModels.Symbols.Info.Providers.Swap;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		/// <summary>
		/// Bucket 414 holds eleven checks. Matching uses C# string equality on Type.FullName, so it
		/// is ordinal and case-sensitive, and the key must be the exact namespace-qualified name.
		/// For example, typeof(IAutochartistTranslator) gives
		/// "Mobile.Infrastructure.Translators.IAutochartistTranslator", which fails the first four
		/// checks and hits the fifth. A type whose FullName is null equals none of these strings
		/// and falls through to EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations414(Type serviceType)
		{
			// The key and the only exposed type are the interface. A lookup for the concrete
			// BooleanAndValueSourceFactory therefore matches nothing in this method.
			if (serviceType.FullName == "Mobile.Domain.ValueSources.IBooleanAndValueSourceFactory") return CreateRegistrations(typeof(BooleanAndValueSourceFactory), InstanceKind.SingleInstance, Owned.No, typeof(IBooleanAndValueSourceFactory));
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Account.IStrategyFollowerDetectionService") return CreateRegistrations(typeof(StrategyFollowerDetectionService), InstanceKind.SingleInstance, Owned.No, typeof(IStrategyFollowerDetectionService));
			// The implementation spells Cid while the interface spells CId. Only the interface's
			// exact FullName is compared, so the differing case in the class name has no effect on
			// the lookup.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf.ICIdProtoOAuthRequestsFactory") return CreateRegistrations(typeof(CidProtoOAuthRequestsFactory), InstanceKind.SingleInstance, Owned.No, typeof(ICIdProtoOAuthRequestsFactory));
			// This is the first PerResolveContext entry in the bucket and carries Owned.Yes,
			// unlike the SingleInstance, Owned.No entries above it. Changing one flag without the
			// other would break the pairing every entry here keeps.
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IDepositOptionsTutorialState") return CreateRegistrations(typeof(DepositOptionsTutorialState), InstanceKind.PerResolveContext, Owned.Yes, typeof(IDepositOptionsTutorialState));
			if (serviceType.FullName == "Mobile.Infrastructure.Translators.IAutochartistTranslator") return CreateRegistrations(typeof(AutochartistTranslator), InstanceKind.SingleInstance, Owned.No, typeof(IAutochartistTranslator));
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.FundsManagement.IFollowerFundsManagementRequestService") return CreateRegistrations(typeof(FollowerFundsManagementRequestService), InstanceKind.SingleInstance, Owned.No, typeof(IFollowerFundsManagementRequestService));
			if (serviceType.FullName == "Mobile.ViewModels.Settings.ContactForm.IContactFormService") return CreateRegistrations(typeof(ContactFormService), InstanceKind.SingleInstance, Owned.No, typeof(IContactFormService));
			if (serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.Items.SwitchToLiveAccount.IFluidOnBoardingSwitchToLiveAccountViewModel") return CreateRegistrations(typeof(FluidOnBoardingSwitchToLiveAccountViewModel), InstanceKind.PerResolveContext, Owned.Yes, typeof(IFluidOnBoardingSwitchToLiveAccountViewModel));
			if (serviceType.FullName == "Mobile.AlgoModel.Chart.IChartFramePeriodContext") return CreateRegistrations(typeof(ChartFramePeriodContext), InstanceKind.PerResolveContext, Owned.Yes, typeof(IChartFramePeriodContext));
			// Even though this factory lives under a view-model namespace, it is registered like
			// the domain services: SingleInstance with Owned.No.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.IClosingDealChartPointFactory") return CreateRegistrations(typeof(ClosingDealChartPointFactory), InstanceKind.SingleInstance, Owned.No, typeof(IClosingDealChartPointFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.DealsHistory.ICopyDealsHistoryTabViewModel") return CreateRegistrations(typeof(CopyDealsHistoryTabViewModel), InstanceKind.PerResolveContext, Owned.Yes, typeof(ICopyDealsHistoryTabViewModel));
			// Reached only when all eleven comparisons fail. The caller gets an empty result
			// rather than null, so "not in this bucket" needs no special case.
			return EmptyArray;
		}

		/// <summary>
		/// Bucket 415 mixes seven interface keys with one concrete-class key. Every matching check
		/// returns at once, so the order of the checks matters only if the same string appeared
		/// twice.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations415(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss.IEquityStopLossValueSourceFactory") return CreateRegistrations(typeof(EquityStopLossValueSourceFactory), InstanceKind.SingleInstance, Owned.No, typeof(IEquityStopLossValueSourceFactory));
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IAmountOfTradesQuestionTranslator") return CreateRegistrations(typeof(AmountOfTradesQuestionTranslator), InstanceKind.SingleInstance, Owned.No, typeof(IAmountOfTradesQuestionTranslator));
			if (serviceType.FullName == "Mobile.Domain.Partner.IRequestPartnerStatusService") return CreateRegistrations(typeof(RequestPartnerStatusService), InstanceKind.SingleInstance, Owned.No, typeof(IRequestPartnerStatusService));
			// The interface is backed by MobileBigDomainMessageDispatcherFactory, whose name does
			// not mirror the interface name. Replacing the implementation means editing only the
			// first typeof. The key string and the exposed type stay the same.
			if (serviceType.FullName == "Mobile.AlgoModel.Dispatchers.IBigDomainMessageDispatcherFactory") return CreateRegistrations(typeof(MobileBigDomainMessageDispatcherFactory), InstanceKind.SingleInstance, Owned.No, typeof(IBigDomainMessageDispatcherFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Controls.SymbolSelector.ISymbolSelectorSymbolsValueSource") return CreateRegistrations(typeof(SymbolSelectorSymbolsValueSource), InstanceKind.PerResolveContext, Owned.Yes, typeof(ISymbolSelectorSymbolsValueSource));
			if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Standard.IStandardColorPickerViewModel") return CreateRegistrations(typeof(StandardColorPickerViewModel), InstanceKind.PerResolveContext, Owned.Yes, typeof(IStandardColorPickerViewModel));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex.IOpenQuickDepositCommand") return CreateRegistrations(typeof(OpenQuickDepositCommand), InstanceKind.PerResolveContext, Owned.Yes, typeof(IOpenQuickDepositCommand));
			// The key is the concrete DepositTabViewModel, yet the registration exposes both
			// IDepositTabViewModel and DepositTabViewModel. Only a lookup by the class name
			// reaches this line. A lookup by the interface name does not equal this string and is
			// not matched by this method.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Deposit.DepositTabViewModel") return CreateRegistrations(typeof(DepositTabViewModel), InstanceKind.PerResolveContext, Owned.Yes, typeof(IDepositTabViewModel), typeof(DepositTabViewModel));
			// Returned when none of the eight names in bucket 415 match.
			return EmptyArray;
		}

		/// <summary>
		/// Bucket 416 holds three checks. For example, a lookup for typeof(IOrderViewModel)
		/// compares "Mobile.ViewModels.Apps.TradeApp.Orders.IOrderViewModel" against all three
		/// strings. None is equal, so EmptyArray comes back, even though the OrderViewModel entry
		/// lists IOrderViewModel among its exposed types.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations416(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Tutorial.IPositionForTutorialProvider") return CreateRegistrations(typeof(PositionForTutorialProvider), InstanceKind.SingleInstance, Owned.No, typeof(IPositionForTutorialProvider));
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Details.IDetailsSectionViewModel") return CreateRegistrations(typeof(DetailsSectionViewModel), InstanceKind.PerResolveContext, Owned.Yes, typeof(IDetailsSectionViewModel));
			// Same pattern as DepositTabViewModel: keyed by the class name, with the interface and
			// the class both exposed and a PerResolveContext, Owned.Yes lifetime.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.OrderViewModel") return CreateRegistrations(typeof(OrderViewModel), InstanceKind.PerResolveContext, Owned.Yes, typeof(IOrderViewModel), typeof(OrderViewModel));
			return EmptyArray;
		}

		/// <summary>
		/// Bucket 417 holds seven checks. For example, typeof(ICountryRepository) matches the first
		/// string and returns the CountryRepository registration as SingleInstance with Owned.No.
		/// typeof(ISponsorProductStrategy) fails that check, matches the second and gets
		/// PerResolveContext with Owned.Yes.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations417(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Repositories.Countries.ICountryRepository") return CreateRegistrations(typeof(CountryRepository), InstanceKind.SingleInstance, Owned.No, typeof(ICountryRepository));
			if (serviceType.FullName == "Mobile.Infrastructure.Invite.SponsorProducts.ISponsorProductStrategy") return CreateRegistrations(typeof(SponsorProductStrategy), InstanceKind.PerResolveContext, Owned.Yes, typeof(ISponsorProductStrategy));
			if (serviceType.FullName == "Mobile.ViewModels.Services.AutoConnect.IAutoConnectService") return CreateRegistrations(typeof(AutoConnectService), InstanceKind.SingleInstance, Owned.No, typeof(IAutoConnectService));
			if (serviceType.FullName == "Mobile.ViewModels.CId.ICurrentRegistrationMethodService") return CreateRegistrations(typeof(CurrentRegistrationMethodService), InstanceKind.SingleInstance, Owned.No, typeof(ICurrentRegistrationMethodService));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IFibonacciRetracementCoordinateParametersFactory") return CreateRegistrations(typeof(FibonacciRetracementCoordinateParametersFactory), InstanceKind.SingleInstance, Owned.No, typeof(IFibonacciRetracementCoordinateParametersFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal.IWithdrawalDemoViewModel") return CreateRegistrations(typeof(WithdrawalDemoViewModel), InstanceKind.PerResolveContext, Owned.Yes, typeof(IWithdrawalDemoViewModel));
			// CreateOrderHtmlViewModel is both the key and the only exposed type, with no
			// interface at all. Consumers reach this entry only by depending on the class itself.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details.CreateOrderHtmlViewModel") return CreateRegistrations(typeof(CreateOrderHtmlViewModel), InstanceKind.PerResolveContext, Owned.Yes, typeof(CreateOrderHtmlViewModel));
			// Returned when the requested name is none of the seven above.
			return EmptyArray;
		}

		/// <summary>
		/// Bucket 418 contains only SingleInstance, Owned.No entries: four factories or services
		/// and one validator.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations418(Type serviceType)
		{
			// The key must spell the repeated "Connection.Connection" namespace segment exactly as
			// FullName reports it. MobileSocketFactory is the type handed to CreateRegistrations
			// for ISocketFactory.
			if (serviceType.FullName == "Mobile.Connection.Connection.Factories.ISocketFactory") return CreateRegistrations(typeof(MobileSocketFactory), InstanceKind.SingleInstance, Owned.No, typeof(ISocketFactory));
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Equity.IFollowerEquityValueSourceFactory") return CreateRegistrations(typeof(FollowerEquityValueSourceFactory), InstanceKind.SingleInstance, Owned.No, typeof(IFollowerEquityValueSourceFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.ISizeValidator") return CreateRegistrations(typeof(SizeValidator), InstanceKind.SingleInstance, Owned.No, typeof(ISizeValidator));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderMarketRangeViewModelFactory") return CreateRegistrations(typeof(CreateOrderMarketRangeViewModelFactory), InstanceKind.SingleInstance, Owned.No, typeof(ICreateOrderMarketRangeViewModelFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.IStakeDefaultSizeService") return CreateRegistrations(typeof(StakeDefaultSizeService), InstanceKind.SingleInstance, Owned.No, typeof(IStakeDefaultSizeService));
			// Returned when none of the five names match.
			return EmptyArray;
		}

		/// <summary>
		/// Bucket 419 holds nine checks, mixing singleton services and factories with per-resolve
		/// view models.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations419(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.IFollowerParentAccountParametersInitService") return CreateRegistrations(typeof(FollowerParentAccountParametersInitService), InstanceKind.SingleInstance, Owned.No, typeof(IFollowerParentAccountParametersInitService));
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation.IGeoIpDemoAccountParametersFactory") return CreateRegistrations(typeof(GeoIpDemoAccountParametersFactory), InstanceKind.SingleInstance, Owned.No, typeof(IGeoIpDemoAccountParametersFactory));
			if (serviceType.FullName == "Mobile.Infrastructure.Pushes.IPushSystemBootstrapper") return CreateRegistrations(typeof(PushSystemBootstrapper), InstanceKind.SingleInstance, Owned.No, typeof(IPushSystemBootstrapper));
			if (serviceType.FullName == "Mobile.ViewModels.Tutorial.StepViewModels.IStartStepViewModel") return CreateRegistrations(typeof(StartStepViewModel), InstanceKind.PerResolveContext, Owned.Yes, typeof(IStartStepViewModel));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IDrawingCoordinatesSheetElementCollectionFactory") return CreateRegistrations(typeof(DrawingCoordinatesSheetElementCollectionFactory), InstanceKind.SingleInstance, Owned.No, typeof(IDrawingCoordinatesSheetElementCollectionFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion.IFibonacciExpansionInteractionStrategy") return CreateRegistrations(typeof(FibonacciExpansionInteractionStrategy), InstanceKind.SingleInstance, Owned.No, typeof(IFibonacciExpansionInteractionStrategy));
			// This is another class-name key exposing both IPartnerTabViewModel and
			// PartnerTabViewModel. A lookup by the interface name is not caught by this
			// comparison.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Invite.Partner.PartnerTabViewModel") return CreateRegistrations(typeof(PartnerTabViewModel), InstanceKind.PerResolveContext, Owned.Yes, typeof(IPartnerTabViewModel), typeof(PartnerTabViewModel));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.IBrokerViewModelComparer") return CreateRegistrations(typeof(BrokerViewModelComparer), InstanceKind.SingleInstance, Owned.No, typeof(IBrokerViewModelComparer));
			// The menu-item view model is PerResolveContext with Owned.Yes, matching the other
			// view-model entries that carry an interface key.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems.IRemoveFundsMenuItemViewModel") return CreateRegistrations(typeof(RemoveFundsMenuItemViewModel), InstanceKind.PerResolveContext, Owned.Yes, typeof(IRemoveFundsMenuItemViewModel));
			// Returned when none of the nine names match.
			return EmptyArray;
		}

		/// <summary>
		/// Bucket 420 holds two singleton factories and one view model keyed by its class name.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations420(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Timers.IActiveStateMainThreadTimerFactory") return CreateRegistrations(typeof(ActiveStateMainThreadTimerFactory), InstanceKind.SingleInstance, Owned.No, typeof(IActiveStateMainThreadTimerFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.ISymbolTradeHeaderViewModelFactory") return CreateRegistrations(typeof(SymbolTradeHeaderViewModelFactory), InstanceKind.SingleInstance, Owned.No, typeof(ISymbolTradeHeaderViewModelFactory));
			// The key is the concrete MaintenanceModeViewModel. Both IMaintenanceModeViewModel and
			// the class itself are exposed with a per-resolve, owned lifetime.
			if (serviceType.FullName == "Mobile.ViewModels.MaintenanceMode.MaintenanceModeViewModel") return CreateRegistrations(typeof(MaintenanceModeViewModel), InstanceKind.PerResolveContext, Owned.Yes, typeof(IMaintenanceModeViewModel), typeof(MaintenanceModeViewModel));
			// Returned when none of the three names match.
			return EmptyArray;
		}

		/// <summary>
		/// Bucket 421 contains five entries, all SingleInstance with Owned.No, and four of them are
		/// factories.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations421(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.AlgoModel.Indicators.ISynchronizeIndicatorLineStylesUIThreadServiceFactory") return CreateRegistrations(typeof(SynchronizeIndicatorLineStylesUIThreadServiceFactory), InstanceKind.SingleInstance, Owned.No, typeof(ISynchronizeIndicatorLineStylesUIThreadServiceFactory));
			// Like the socket and dispatcher entries, the implementation
			// MobileSwapPropertiesConfiguration has a name that differs from its interface. Only
			// the interface's FullName is compared.
			if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.Providers.Swap.ISwapPropertiesConfiguration") return CreateRegistrations(typeof(MobileSwapPropertiesConfiguration), InstanceKind.SingleInstance, Owned.No, typeof(ISwapPropertiesConfiguration));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IChartPriceScrollableCollectionControllerFactory") return CreateRegistrations(typeof(ChartPriceScrollableCollectionControllerFactory), InstanceKind.SingleInstance, Owned.No, typeof(IChartPriceScrollableCollectionControllerFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorHeikinAshiTabViewModelFactory") return CreateRegistrations(typeof(PeriodSelectorHeikinAshiTabViewModelFactory), InstanceKind.SingleInstance, Owned.No, typeof(IPeriodSelectorHeikinAshiTabViewModelFactory));
			if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.IChatAttachmentCommandFactory") return CreateRegistrations(typeof(ChatAttachmentCommandFactory), InstanceKind.SingleInstance, Owned.No, typeof(IChatAttachmentCommandFactory));
			// Returned when none of the five names match.
			return EmptyArray;
		}

		/// <summary>
		/// Bucket 422 ends with the only InstancePerDependency entry in these methods. That entry
		/// uses global:: qualified names because no using directive here imports
		/// Mobile.ViewModels.Commands.ManageAccount. It is keyed and exposed as the concrete
		/// ManageCredentialsCommand with Owned.Yes.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations422(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Automate.IAlgoInfoTranslator") return CreateRegistrations(typeof(AlgoInfoTranslator), InstanceKind.SingleInstance, Owned.No, typeof(IAlgoInfoTranslator));
			// The workspace chart view model is per-resolve and owned, keyed and exposed by its
			// interface only.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Charts.IWorkspaceChartViewModel") return CreateRegistrations(typeof(WorkspaceChartViewModel), InstanceKind.PerResolveContext, Owned.Yes, typeof(IWorkspaceChartViewModel));
			// The key is the concrete BonusesTabViewModel, but the exposed interface is
			// IMainBonusesTabViewModel, whose name does not mirror the class. A lookup for that
			// interface's FullName does not match this comparison.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Bonuses.BonusesTabViewModel") return CreateRegistrations(typeof(BonusesTabViewModel), InstanceKind.PerResolveContext, Owned.Yes, typeof(IMainBonusesTabViewModel), typeof(BonusesTabViewModel));
			// Made through IFactory<ManageCredentialsCommand>; each command belongs to the view model that disposes it.
			if (serviceType.FullName == "Mobile.ViewModels.Commands.ManageAccount.ManageCredentialsCommand") return CreateRegistrations(typeof(global::Mobile.ViewModels.Commands.ManageAccount.ManageCredentialsCommand), InstanceKind.InstancePerDependency, Owned.Yes, typeof(global::Mobile.ViewModels.Commands.ManageAccount.ManageCredentialsCommand));
			// This is the final fallback. If none of the four names in bucket 422 match, including
			// the ManageCredentialsCommand key, the caller receives EmptyArray.
			return EmptyArray;
		}
	}
}
