/*
 * Resolves a requested service Type to its container registrations for buckets 441 to 452 of a
 * larger partial class. Each bucket method compares serviceType.FullName against its own fixed
 * list of namespace-qualified strings. On the first match it passes the implementation type, an
 * InstanceKind, an Owned value and the array of service types to CreateRegistrations, and returns
 * that result unchanged. When nothing matches, it returns the shared EmptyArray. The methods are
 * static and keep no state of their own, so they can run in any order, and a type is found only by
 * the bucket whose list names it.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using System;
namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations : ICompileTimeRegistrations
	{
		/// <summary>
		/// Answers one service lookup by comparing the requested type's FullName against fixed
		/// strings. The comparison is C# string equality, so it is ordinal and case-sensitive, and
		/// a name that differs only in case finds nothing. A null serviceType throws
		/// NullReferenceException at the first check. A type whose FullName is null matches no
		/// branch and gets EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations441(Type serviceType)
		{
			// Each key must be the namespace-qualified name without the global:: prefix, because
			// FullName never carries it. If the interface is renamed or moved, the typeof
			// references stop compiling, but this string does not. The lookup then falls through
			// to EmptyArray instead of failing at build time.
			if (serviceType.FullName == "Mobile.Connection.Translators.IProtoRangeBarTranslator")
			{
				// Every Singleton entry shown is paired with Owned.Container, and every Transient
				// entry with Owned.Function. Keep that pairing when adding a branch.
				return CreateRegistrations(typeof(global::Mobile.Connection.Translators.ProtoRangeBarTranslator), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Connection.Translators.IProtoRangeBarTranslator) });
			}
			// Only ICIdMainConnectionManager is a key in this method. The other four interfaces in
			// the list below are not matched here, so asking this method for ICIdCommunicator, for
			// example, returns EmptyArray.
			if (serviceType.FullName == "Mobile.Domain.CId.Authentication.ICIdMainConnectionManager")
			{
				// The length in brackets must equal the number of initializers, here 5 for 5
				// types. Adding an interface without raising the length is a compile error.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.Authentication.CIdMainConnectionManager), InstanceKind.Singleton, Owned.Container, new global::System.Type[5]
				{
					typeof(global::Mobile.Domain.CId.Authentication.ICIdMainConnectionManager),
					typeof(global::Mobile.Domain.Connection.ICIdMainConnectionStatusProvider),
					typeof(global::Mobile.Domain.Connection.ICIdLoggedInUserService),
					typeof(global::Mobile.Domain.CId.Authentication.ICIdCommunicator),
					typeof(global::Mobile.Infrastructure.Server.Connection.CId.Authentication.ICIdCurrentProxyInfoProvider)
				});
			}
			// Keyed and listed by the same interface, so the registration stands for
			// ITakeProfitPipsDefaultValueService alone, and a request by the concrete
			// TakeProfitPipsDefaultValueService type returns EmptyArray from this method.
			if (serviceType.FullName == "Mobile.ViewModels.Services.ITakeProfitPipsDefaultValueService")
			{
				// The first typeof names the implementation that CreateRegistrations receives, and
				// the one-element array names what it is registered as. Most branches in these
				// buckets use this one-service form.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.TakeProfitPipsDefaultValueService), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Services.ITakeProfitPipsDefaultValueService) });
			}
			// Transient with Owned.Function means each request builds a new instance rather than
			// reusing a shared one.
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycAttachmentProcessingStatusProvider")
			{
				// The two DocumentUpload keys share a namespace but are separate branches, so each
				// lookup gets only its own implementation and never the other's.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.KycAttachmentProcessingStatusProvider), InstanceKind.Transient, Owned.Function, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycAttachmentProcessingStatusProvider) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycProfileDocumentUploadViewModel")
			{
				// Only the interface is listed, so this view model cannot be obtained by its class
				// name through this method, unlike FundsManagementViewModel just below.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.KycProfileDocumentUploadViewModel), InstanceKind.Transient, Owned.Function, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.IKycProfileDocumentUploadViewModel) });
			}
			// The key is the concrete view model itself. The service list names both the interface
			// and the class, so the component stands for either type.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.FundsManagementViewModel")
			{
				// In this method a request by IFundsManagementViewModel runs all six comparisons
				// and reaches EmptyArray, because only the class name is a key. The interface in
				// the list is carried in the registration, not matched here.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.FundsManagementViewModel), InstanceKind.Transient, Owned.Function, new global::System.Type[2]
				{
					typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.IFundsManagementViewModel),
					typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.FundsManagementViewModel)
				});
			}
			// A miss yields EmptyArray, never null, so callers can check for length zero instead
			// of null.
			return EmptyArray;
		}
		/// <summary>
		/// Same lookup scheme as GetRegistrations441. Keys within one method are all distinct, so
		/// branch order changes only how many comparisons run before a hit, not which registration
		/// is returned.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations442(Type serviceType)
		{
			// Key and implementation differ only by the leading I. A dropped or extra letter in
			// the string still compiles, but leaves a branch that never matches.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.GuiSettings.IInMemoryGuiSettingsSectionsProviderFactory")
			{
				// The factory is registered under its interface only, so a request by
				// InMemoryGuiSettingsSectionsProviderFactory itself misses every key in this
				// method.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.GuiSettings.InMemoryGuiSettingsSectionsProviderFactory), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Infrastructure.Server.GuiSettings.IInMemoryGuiSettingsSectionsProviderFactory) });
			}
			// Example: serviceType is typeof(IStartupPerformanceNotificationService). Its FullName
			// fails the first comparison and matches this second one, so two comparisons run and
			// the remaining four are skipped.
			if (serviceType.FullName == "Mobile.Infrastructure.Instrumentation.IStartupPerformanceNotificationService")
			{
				// Singleton paired with Owned.Container, the same pair as the other
				// single-interface services in this method.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Instrumentation.StartupPerformanceNotificationService), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Infrastructure.Instrumentation.IStartupPerformanceNotificationService) });
			}
			// Key, interface and implementation all sit in Mobile.Infrastructure.AgreementConfirm,
			// so the string and both typeof references must be changed together if that namespace
			// moves.
			if (serviceType.FullName == "Mobile.Infrastructure.AgreementConfirm.IEulaConfirmationService")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.AgreementConfirm.EulaConfirmationService), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Infrastructure.AgreementConfirm.IEulaConfirmationService) });
			}
			// Keyed by the concrete class, like FundsManagementViewModel. A lookup by
			// IActivateAccountViewModel does not match this branch, even though that interface is
			// in the service list.
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.ActivateAccountViewModel")
			{
				// Both the interface and the class are listed with the interface first, so one
				// registration whose implementation is ActivateAccountViewModel answers for both
				// types once it exists.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.ActivateAccountViewModel), InstanceKind.Transient, Owned.Function, new global::System.Type[2]
				{
					typeof(global::Mobile.ViewModels.Kyc.IActivateAccountViewModel),
					typeof(global::Mobile.ViewModels.Kyc.ActivateAccountViewModel)
				});
			}
			// The key is the full nested path down to the Ellipse namespace. FullName includes
			// every namespace segment, so the shorter name IEllipseRenderingModelFactory alone
			// would never match.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse.IEllipseRenderingModelFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse.EllipseRenderingModelFactory), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse.IEllipseRenderingModelFactory) });
			}
			// The light-theme configuration is keyed by its interface; its implementation
			// ChartLightThemeConfiguration is a Singleton paired with Owned.Container.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Colors.IChartLightThemeConfiguration")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Colors.ChartLightThemeConfiguration), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Chart.Colors.IChartLightThemeConfiguration) });
			}
			// Reached only after all six comparisons fail. Example: a request by
			// IActivateAccountViewModel runs all six and lands here.
			return EmptyArray;
		}
		private static SingleThreadComponentRegistration[] GetRegistrations443(Type serviceType)
		{
			// The key is a Domain interface whose implementation shares its namespace,
			// Mobile.Domain.Connection.Tasks, rather than sitting under Infrastructure.
			if (serviceType.FullName == "Mobile.Domain.Connection.Tasks.IRequestAsTaskSenderAdapterFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.Domain.Connection.Tasks.RequestAsTaskSenderAdapterFactory), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Domain.Connection.Tasks.IRequestAsTaskSenderAdapterFactory) });
			}
			// The key and the implementation both live in Mobile.Connection.Handlers.Inbound,
			// outside the Mobile.Domain and Mobile.Infrastructure trees used by most entries.
			if (serviceType.FullName == "Mobile.Connection.Handlers.Inbound.IConnectionBufferFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.Connection.Handlers.Inbound.ConnectionBufferFactory), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Connection.Handlers.Inbound.IConnectionBufferFactory) });
			}
			// ServerConnectionManager is a singleton that also stands for the current trader
			// account provider, the server communicator and the connection status provider. It is
			// found here only by IServerConnectionManager.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Managers.IServerConnectionManager")
			{
				// Type[4] must keep its count equal to the four typeof entries. In this method a
				// request by ICurrentTraderAccountProvider, IServerCommunicator or
				// IServerConnectionStatusProvider runs all six comparisons and returns EmptyArray,
				// because only the first listed interface is a key.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Managers.ServerConnectionManager), InstanceKind.Singleton, Owned.Container, new global::System.Type[4]
				{
					typeof(global::Mobile.Infrastructure.Server.Managers.IServerConnectionManager),
					typeof(global::Mobile.Domain.User.ICurrentTraderAccountProvider),
					typeof(global::Mobile.Domain.Connection.IServerCommunicator),
					typeof(global::Mobile.Domain.Connection.IServerConnectionStatusProvider)
				});
			}
			// Key and implementation share Mobile.Infrastructure.Server.ChartSource.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.IQuoteClosePriceProvider")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.ChartSource.QuoteClosePriceProvider), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Infrastructure.Server.ChartSource.IQuoteClosePriceProvider) });
			}
			// This factory for the Renko tab view model is registered as a Singleton, while many
			// of the view models in these buckets are Transient with Owned.Function.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorRenkoTabViewModelFactory")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Settings.Period.PeriodSelectorRenkoTabViewModelFactory), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorRenkoTabViewModelFactory) });
			}
			// The comparer is a Singleton keyed by its interface only, so a request by
			// TradingAccountsComparer misses here.
			if (serviceType.FullName == "Mobile.ViewModels.Accounts.ITradingAccountsComparer")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Accounts.TradingAccountsComparer), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Accounts.ITradingAccountsComparer) });
			}
			// Any FullName other than the six keys above, including null, ends here.
			return EmptyArray;
		}
		private static SingleThreadComponentRegistration[] GetRegistrations444(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Copy.Roi.IFollowerRoiDataSourceFactory")
			{
				// Unlike the Singleton factories in other buckets, this factory is registered
				// Transient with Owned.Function. Its implementation lives in
				// Infrastructure.Server.Copy.Roi while the key is the Domain interface.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Copy.Roi.FollowerRoiDataSourceFactory), InstanceKind.Transient, Owned.Function, new global::System.Type[1] { typeof(global::Mobile.Domain.Copy.Roi.IFollowerRoiDataSourceFactory) });
			}
			// A concrete class with itself as its only service. There is no interface key for it,
			// so it must be requested by the class type.
			if (serviceType.FullName == "Mobile.Infrastructure.Threading.Monitoring.UIThreadDispatcherEventsLogCounter")
			{
				// The implementation type and the only service type are the same class, so the
				// array repeats the typeof used as the first argument.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Threading.Monitoring.UIThreadDispatcherEventsLogCounter), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Infrastructure.Threading.Monitoring.UIThreadDispatcherEventsLogCounter) });
			}
			if (serviceType.FullName == "Mobile.Domain.Invite.SponsorProducts.ISponsorProductPersistenceService")
			{
				// The key string follows the Domain namespace of
				// ISponsorProductPersistenceService, not the Infrastructure namespace where
				// SponsorProductPersistenceService lives.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Invite.SponsorProducts.SponsorProductPersistenceService), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Domain.Invite.SponsorProducts.ISponsorProductPersistenceService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Monitors.IPriceAlertsPopupService")
			{
				// Popup service for price alerts, keyed and registered by its interface only.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Monitors.PriceAlertsPopupService), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Monitors.IPriceAlertsPopupService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation.IDateOfBirthPropertyValidator")
			{
				// A validator registered as Transient with Owned.Function, the same pair as the
				// other validators in these buckets.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation.DateOfBirthPropertyValidator), InstanceKind.Transient, Owned.Function, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation.IDateOfBirthPropertyValidator) });
			}
			// The requested interface and the implementation differ: ISymbolSelectorViewModel is
			// served by SymbolSelectorViewModelWithQuotes. The more specific interface is listed
			// first and the requested one second, so the service list need not start with the key.
			if (serviceType.FullName == "Mobile.ViewModels.Controls.SymbolSelector.ISymbolSelectorViewModel")
			{
				// ISymbolSelectorViewModelWithQuotes is carried in the list but is not a key here,
				// so a request for it returns EmptyArray from this method.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.SymbolSelector.SymbolSelectorViewModelWithQuotes), InstanceKind.Transient, Owned.Function, new global::System.Type[2]
				{
					typeof(global::Mobile.ViewModels.Controls.SymbolSelector.ISymbolSelectorViewModelWithQuotes),
					typeof(global::Mobile.ViewModels.Controls.SymbolSelector.ISymbolSelectorViewModel)
				});
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.IEntryPriceViewModelValidator")
			{
				// Validators for the create-order screen follow the same Transient and
				// Owned.Function pairing as the date-of-birth validator above.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.EntryPriceViewModelValidator), InstanceKind.Transient, Owned.Function, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.IEntryPriceViewModelValidator) });
			}
            // Key and implementation share Mobile.Infrastructure.Connection. This is the client-id
            // counterpart of the broker-id entry in GetRegistrations450, and the two are found
            // through different buckets.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.IElronexRequestWithClientIdInitializationService")
            {
                // new Type[] with one initializer takes its length from the initializer, here 1,
                // so no bracket count needs updating when a type is added. The fully qualified
                // InstanceKind and Owned resolve to the same enums as the short names imported at
                // the top of the file. The values passed, UniqueInstance and No, appear again only
                // in the broker-id branch of GetRegistrations450.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Connection.ElronexRequestWithClientIdInitializationService),
                    global::Core.Container.Attributes.InstanceKind.UniqueInstance, global::Core.Container.Build.Owned.No, new global::System.Type[] { typeof(global::Mobile.Infrastructure.Connection.IElronexRequestWithClientIdInitializationService) });
            }
			// Eight comparisons run before this return on a miss, the most of any method here.
			return EmptyArray;
		}
		private static SingleThreadComponentRegistration[] GetRegistrations445(Type serviceType)
		{
			// The list includes the closed generic IEqualer<RegistrationData>, but only
			// IRegistrationDataEqualer is a key. The FullName of a closed generic also embeds
			// assembly-qualified type arguments, so a plain dotted string like the keys here would
			// not match it.
			if (serviceType.FullName == "Mobile.Domain.ProfileManagement.IRegistrationDataEqualer")
			{
				// typeof with a type argument yields the closed generic
				// IEqualer<RegistrationData>, so the registration also stands for that exact
				// closed type alongside IRegistrationDataEqualer.
				return CreateRegistrations(typeof(global::Mobile.Domain.ProfileManagement.RegistrationDataEqualer), InstanceKind.Singleton, Owned.Container, new global::System.Type[2]
				{
					typeof(global::Mobile.Domain.ProfileManagement.IRegistrationDataEqualer),
					typeof(global::Mobile.Domain.Equality.IEqualer<global::Mobile.Domain.ProfileManagement.RegistrationData>)
				});
			}
			// The key is in Mobile.Domain.Account while the implementation lives in
			// Infrastructure.Server.CreateAccount, so the string follows the interface's
			// namespace.
			if (serviceType.FullName == "Mobile.Domain.Account.ICreateDemoTraderAccountController")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.CreateAccount.CreateDemoTraderAccountController), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Domain.Account.ICreateDemoTraderAccountController) });
			}
			// Key and implementation share Mobile.Infrastructure.FundsManagement; the builder is a
			// Singleton paired with Owned.Container.
			if (serviceType.FullName == "Mobile.Infrastructure.FundsManagement.IUrlLinkWithParametersBuilder")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.FundsManagement.UrlLinkWithParametersBuilder), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Infrastructure.FundsManagement.IUrlLinkWithParametersBuilder) });
			}
			// A value source kept as a Singleton and keyed by its interface in
			// Mobile.ViewModels.Settings.
			if (serviceType.FullName == "Mobile.ViewModels.Settings.IFluidOnBoardingAvailabilityValueSource")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Settings.FluidOnBoardingAvailabilityValueSource), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Settings.IFluidOnBoardingAvailabilityValueSource) });
			}
			// The settings view model is Transient with Owned.Function and listed only under its
			// interface, so a request by TargetSettingsViewModel returns EmptyArray here.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.TradingCentral.Settings.ITargetSettingsViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Targets.TradingCentral.Settings.TargetSettingsViewModel), InstanceKind.Transient, Owned.Function, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Chart.Targets.TradingCentral.Settings.ITargetSettingsViewModel) });
			}
			// The implementation sits in a Services sub-namespace while the key uses the
			// interface's namespace. The key always follows the service type, not the
			// implementation.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.IStartCoordinateCoerceService")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Services.StartCoordinateCoerceService), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Chart.IStartCoordinateCoerceService) });
			}
			// Reached after six failed comparisons, for example for the closed
			// IEqualer<RegistrationData>.
			return EmptyArray;
		}
		private static SingleThreadComponentRegistration[] GetRegistrations446(Type serviceType)
		{
			// Keys are not limited to the Mobile namespaces; Core types are matched the same way.
			if (serviceType.FullName == "Core.Tools.Application.Instrumentation.Log.IErrorReporter")
			{
				// The error reporter is a Singleton with Owned.Container. Any type requesting
				// IErrorReporter through this bucket gets a registration for ErrorReporter.
				return CreateRegistrations(typeof(global::Core.Tools.Application.Instrumentation.Log.ErrorReporter), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Core.Tools.Application.Instrumentation.Log.IErrorReporter) });
			}
			// The key is a Domain interface while the implementation lives under Infrastructure,
			// as with several other entries. The string must name the interface's namespace.
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IOpenDemoAccountTutorialState")
			{
				// A tutorial state registered as Transient with Owned.Function, unlike the
				// Singleton services elsewhere in this bucket.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.OpenDemoAccountTutorialState), InstanceKind.Transient, Owned.Function, new global::System.Type[1] { typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IOpenDemoAccountTutorialState) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartCrosshairToolsPanelViewModel")
			{
				// The crosshair tools-panel view model is Transient with Owned.Function, while its
				// drawing-tools counterpart in GetRegistrations448 is a Singleton factory.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.ChartCrosshairToolsPanelViewModel), InstanceKind.Transient, Owned.Function, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartCrosshairToolsPanelViewModel) });
			}
			// Three keys only, so a miss costs three comparisons.
			return EmptyArray;
		}
		private static SingleThreadComponentRegistration[] GetRegistrations447(Type serviceType)
		{
			// Key and implementation both sit in Mobile.Infrastructure.Server.Symbol.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.IVolumeConstraintsTranslator")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Symbol.VolumeConstraintsTranslator), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Infrastructure.Server.Symbol.IVolumeConstraintsTranslator) });
			}
			if (serviceType.FullName == "Mobile.Domain.SymbolDescription.ISymbolDescriptionRepository")
			{
				// The repository is keyed by its Domain interface and implemented under
				// Infrastructure.Server.SymbolDescription.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.SymbolDescription.SymbolDescriptionRepository), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Domain.SymbolDescription.ISymbolDescriptionRepository) });
			}
			if (serviceType.FullName == "Mobile.Domain.Autochartist.IAutochartistLoader")
			{
				// Domain key with an Infrastructure implementation, registered as a Singleton with
				// Owned.Container.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Autochartist.AutochartistLoader), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Domain.Autochartist.IAutochartistLoader) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector.IChartSymbolSelectorSheetViewModel")
			{
				// The sheet view model is Transient with Owned.Function and listed under its
				// interface only.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector.ChartSymbolSelectorSheetViewModel), InstanceKind.Transient, Owned.Function, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Chart.FullScreenChart.Sheet.SymbolSelector.IChartSymbolSelectorSheetViewModel) });
			}
			return EmptyArray;
		}
		private static SingleThreadComponentRegistration[] GetRegistrations448(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.ReferenceCounter.IReferenceCounterFactory")
			{
				// Key, interface and implementation share Mobile.Domain.ReferenceCounter, so
				// renaming that namespace means editing this string as well as both typeof
				// references.
				return CreateRegistrations(typeof(global::Mobile.Domain.ReferenceCounter.ReferenceCounterFactory), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Domain.ReferenceCounter.IReferenceCounterFactory) });
			}
			if (serviceType.FullName == "Mobile.Domain.ChartFrames.IIsChartFramePeriodChangedToHeikinAshiService")
			{
				// The implementation name is the interface name without the leading I, in the same
				// Domain namespace.
				return CreateRegistrations(typeof(global::Mobile.Domain.ChartFrames.IsChartFramePeriodChangedToHeikinAshiService), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Domain.ChartFrames.IIsChartFramePeriodChangedToHeikinAshiService) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartDrawingToolsPanelViewModelFactory")
			{
				// This tools-panel factory is a Singleton, so its registration uses
				// Owned.Container.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.ChartDrawingToolsPanelViewModelFactory), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartDrawingToolsPanelViewModelFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IEditWatchlistSymbolViewModel")
			{
				// The edit view model is Transient with Owned.Function and reachable here only by
				// IEditWatchlistSymbolViewModel.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Watchlist.EditWatchlistSymbolViewModel), InstanceKind.Transient, Owned.Function, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Apps.TradeApp.Watchlist.IEditWatchlistSymbolViewModel) });
			}
			return EmptyArray;
		}
		private static SingleThreadComponentRegistration[] GetRegistrations449(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Repositories.Collections.Dictionary.IRepositoryItemsDictionaryFactory")
			{
				// The dictionary factory lives with its interface in the Domain repositories
				// namespace, not under Infrastructure.
				return CreateRegistrations(typeof(global::Mobile.Domain.Repositories.Collections.Dictionary.RepositoryItemsDictionaryFactory), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Domain.Repositories.Collections.Dictionary.IRepositoryItemsDictionaryFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Services.Browser.IBrowserViewModelFactory")
			{
				// The browser view model factory is a Singleton keyed by its interface.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.Browser.BrowserViewModelFactory), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Services.Browser.IBrowserViewModelFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines.IBeamInteractionStrategy")
			{
				// A stateless-looking strategy is still registered like the other services: keyed
				// by its interface, as a Singleton with Owned.Container.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines.BeamInteractionStrategy), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines.IBeamInteractionStrategy) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Filter.IBlotterFilterToolbarItemViewModel")
			{
				// Transient with Owned.Function, listed only under
				// IBlotterFilterToolbarItemViewModel.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Filter.BlotterFilterToolbarItemViewModel), InstanceKind.Transient, Owned.Function, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Apps.Blotter.Filter.IBlotterFilterToolbarItemViewModel) });
			}
			return EmptyArray;
		}
		private static SingleThreadComponentRegistration[] GetRegistrations450(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Repositories.ILazyPopularLightSymbolRepository")
			{
				// The key is the Domain repository interface while the implementation sits three
				// namespaces deeper under Infrastructure.Server.Symbol.LightSymbols.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Symbol.LightSymbols.LazyPopularLightSymbolRepository), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Domain.Repositories.ILazyPopularLightSymbolRepository) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Managers.ServerStateMachine.IServerConnectionStateMachine")
			{
				// Key and implementation share the ServerStateMachine namespace. Requesting the
				// state machine by its class name returns EmptyArray here.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Managers.ServerStateMachine.ServerConnectionStateMachine), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Infrastructure.Server.Managers.ServerStateMachine.IServerConnectionStateMachine) });
			}
			if (serviceType.FullName == "Mobile.Domain.Repositories.Countries.IFundsManagementCountryRepository")
			{
				// Domain key with an Infrastructure.Repositories implementation.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Repositories.Countries.FundsManagementCountryRepository), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Domain.Repositories.Countries.IFundsManagementCountryRepository) });
			}
			if (serviceType.FullName == "Mobile.Infrastructure.Chart.IChartJsonContextFactory")
			{
				// The JSON context factory is a Singleton keyed by its interface in
				// Mobile.Infrastructure.Chart.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Chart.ChartJsonContextFactory), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Infrastructure.Chart.IChartJsonContextFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Services.Analytic.Events.IDepositScreenOpenEventSource")
			{
				// The key is in Mobile.ViewModels.Services.Analytic.Events while the
				// implementation is in Mobile.Infrastructure.Analytic.EventSources, so the key
				// string must follow the ViewModels interface, not the Infrastructure class.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Analytic.EventSources.DepositScreenOpenEventSource), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Services.Analytic.Events.IDepositScreenOpenEventSource) });
			}
            // Broker-id counterpart of the client-id branch in GetRegistrations444. Its key
            // differs from that one only in the word BrokerId, so the two strings must not be
            // swapped.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.IElronexRequestWithBrokerIdInitializationService")
            {
                // As in the client-id branch, the length of new Type[] is inferred as 1, and the
                // fully qualified enum names are the same types as InstanceKind and Owned used
                // elsewhere.
                return CreateRegistrations(typeof(global::Mobile.Infrastructure.Connection.ElronexRequestWithBrokerIdInitializationService),
                    global::Core.Container.Attributes.InstanceKind.UniqueInstance, global::Core.Container.Build.Owned.No, new global::System.Type[] { typeof(global::Mobile.Infrastructure.Connection.IElronexRequestWithBrokerIdInitializationService) });
            }
			// Six keys, so a miss runs six comparisons.
			return EmptyArray;
		}
		private static SingleThreadComponentRegistration[] GetRegistrations451(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Persistence.IPersistenceService")
			{
				// The implementation's namespace ends in PersistenceService and so does its class
				// name. The full global:: path in typeof is what selects the class rather than the
				// namespace.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.Persistence.PersistenceService.PersistenceService), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Domain.Persistence.IPersistenceService) });
			}
			if (serviceType.FullName == "Mobile.Domain.CId.Configurations.IUrlUpdateRequester")
			{
				// Domain key under CId.Configurations with an Infrastructure.CId implementation.
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.CId.UrlUpdateRequester), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.Domain.CId.Configurations.IUrlUpdateRequester) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IModifyPositionStopLossViewModelValidatorFactory")
			{
				// This validator factory is Transient with Owned.Function, unlike the Singleton
				// factories elsewhere in this method.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.Protections.ModifyPositionStopLossViewModelValidatorFactory), InstanceKind.Transient, Owned.Function, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Controls.Protections.IModifyPositionStopLossViewModelValidatorFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Indicators.Lines.IUIThreadLineFactory")
			{
				// Singleton factory keyed by its interface in the indicator lines namespace.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Panels.Indicators.Lines.UIThreadLineFactory), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Chart.Panels.Indicators.Lines.IUIThreadLineFactory) });
			}
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.ISymbolOverviewRegularTradeMainCardViewModel")
			{
				// Transient card view model listed only under its interface, so a request by the
				// class name misses.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.SymbolOverviewRegularTradeMainCardViewModel), InstanceKind.Transient, Owned.Function, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.ISymbolOverviewRegularTradeMainCardViewModel) });
			}
			// Same two-service shape as ActivateAccountViewModel, except the key here is the
			// interface. This one is found by IRestartCopyingViewModel, not by the class.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.IRestartCopyingViewModel")
			{
				// Interface first and class second in the list. Within this method only the
				// interface name is a key.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.RestartCopyingViewModel), InstanceKind.Transient, Owned.Function, new global::System.Type[2]
				{
					typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.IRestartCopyingViewModel),
					typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.RestartCopyingViewModel)
				});
			}
			// Keyed by the interface, so a request by the ElronexQuickDepositViewModel class runs
			// all seven comparisons and returns EmptyArray from this method.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.FundsManagementApp.Elronex.IElronexQuickDepositViewModel")
			{
				// Exposed as both the concrete class and its interface.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.Elronex.ElronexQuickDepositViewModel), InstanceKind.None, Owned.Yes, new Type[2]
				{
					typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.Elronex.ElronexQuickDepositViewModel),
					typeof(global::Mobile.ViewModels.Apps.FundsManagementApp.Elronex.IElronexQuickDepositViewModel)
				});
			}
			// Seven keys, so a miss in this method runs seven comparisons.
			return EmptyArray;
		}
		/// <summary>
		/// Holds a single entry; any other name returns EmptyArray like the other methods.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations452(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines.IArrowCalculationService")
			{
				// A Singleton with Owned.Container, in the same TrendLines namespace as
				// BeamInteractionStrategy in GetRegistrations449, though the two are found through
				// different buckets.
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines.ArrowCalculationService), InstanceKind.Singleton, Owned.Container, new global::System.Type[1] { typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines.IArrowCalculationService) });
			}
			// A miss here costs one comparison.
			return EmptyArray;
		}
	}
}
