/*
 * Maps a requested service type to its registrations by comparing the type's FullName against
 * fixed strings in eleven static lookup methods, GetRegistrations247 through GetRegistrations257.
 * Each method tests its names one after another. On the first exact match it passes
 * CreateRegistrations the implementation type, an InstanceKind, an Owned value and an array of the
 * service types to expose, and returns what that call builds. A type whose name a method does not
 * list gets EmptyArray from that method. The methods keep no state of their own and can be called
 * in any order; CreateRegistrations and EmptyArray are the only things they share.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Exceptions;
using Core.Container.Registry;

namespace Mobile.Infrastructure.Container
{
    // ReSharper disable RedundantTypeArgumentsOfMethod
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Looks up the registrations for one requested type. serviceType must not be null, because
        /// FullName is read on it straight away and a null argument throws NullReferenceException.
        /// Matching is by name, not by Type identity, so a type from another assembly with the same
        /// full name would match as well.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations247(Type serviceType)
        {
            // String == in C# is ordinal and case-sensitive, so the full namespace path and its
            // casing must match exactly. Nested types have a '+' in FullName, and closed generic
            // types carry assembly-qualified arguments, so neither can equal any plain name listed
            // here.
            if (serviceType.FullName == "Mobile.AlgoModel.DataManager.ISingleDataSeriesSynchronizationServiceFactory")
                return CreateRegistrations(typeof(Mobile.AlgoModel.DataManager.SingleDataSeriesSynchronizationServiceFactory), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.AlgoModel.DataManager.ISingleDataSeriesSynchronizationServiceFactory)});
            // The name tested is always the requested service, here a Domain interface. The first
            // argument is the class that gets built, which here sits in the Infrastructure
            // namespace. Moving either type to another namespace means editing the string and the
            // typeof separately, because the compiler does not check the string.
            if (serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.Roi.IStrategyProviderTimeWeightedRoiRequestService")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.StrategyProviders.Rois.StrategyProviderTimeWeightedRoiRequestService), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Domain.Copy.StrategyProviders.Roi.IStrategyProviderTimeWeightedRoiRequestService)});
            if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.INewsNavigationService")
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.NewsNavigationService), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.ViewModels.Services.Navigation.INewsNavigationService)});
            // Each name within one method is distinct, so the order of the if statements only
            // decides how many comparisons run before the hit, not which registration is returned.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.IFibonacciFanInteractionStrategy")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.FibonacciFanInteractionStrategy), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan.IFibonacciFanInteractionStrategy)});
            // Every SingleInstancePerOwner entry in this file is paired with Owned.Transient, and
            // every FactoryPerOwner entry with Owned.No. The single exception is in
            // GetRegistrations257, which uses Transient with Owned.Yes.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.IPositionPrototypeStopLoss")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.PositionPrototypeStopLoss), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.IPositionPrototypeStopLoss)});
            // Every entry except the one in GetRegistrations257 passes a one-element array that
            // repeats the requested type. The built component is therefore exposed only under the
            // name it was looked up by.
            if (serviceType.FullName == "Mobile.ViewModels.Accounts.Selector.IDummyBrokerLogoViewModelFactory")
                return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.Selector.DummyBrokerLogoViewModelFactory), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.ViewModels.Accounts.Selector.IDummyBrokerLogoViewModelFactory)});
            // Reached when no name above matched. That includes a type whose FullName is null,
            // such as a generic type parameter, because comparing null with a string literal is
            // false rather than an error.
            return EmptyArray;
        }
        /// <summary>
        /// Same pattern as GetRegistrations247, with its own set of names. A given name appears in
        /// only one of the eleven methods in this file.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations248(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Persistence.IInviteAppNamePersistenceService")
                return CreateRegistrations(typeof(Mobile.Domain.Persistence.InviteAppNamePersistenceService), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Domain.Persistence.IInviteAppNamePersistenceService)});
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.ILevelOfEducationTranslator")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.LevelOfEducationTranslator), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.ILevelOfEducationTranslator)});
            // The service interface is in Domain and the implementation is in Infrastructure, so
            // this string cannot be derived from the typeof argument next to it.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFinishedTutorialState")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.FinishedTutorialState), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFinishedTutorialState)});
            // A view model registered with SingleInstancePerOwner and Owned.Transient, the same
            // pairing used for the other view model entries with interfaces in this file.
            if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.ISymbolInfoContextViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Info.SymbolInfoContextViewModel), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.ViewModels.Symbols.Info.ISymbolInfoContextViewModel)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc.IFibonacciArcInteractionStrategy")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc.FibonacciArcInteractionStrategy), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc.IFibonacciArcInteractionStrategy)});
            // Renderer entries such as this one use FactoryPerOwner and Owned.No, like most
            // non-view-model services in this file.
            if (serviceType.FullName == "Mobile.Views.Drawings.IFibonacciTimezonesRenderer")
                return CreateRegistrations(typeof(Mobile.Views.Drawings.FibonacciTimezonesRenderer), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Views.Drawings.IFibonacciTimezonesRenderer)});
            // An unmatched name yields EmptyArray, not null, and nothing is built.
            return EmptyArray;
        }
        /// <summary>
        /// Holds seven names, the largest count tied with GetRegistrations251, GetRegistrations256
        /// and GetRegistrations257. Every miss costs one string comparison per listed name before
        /// EmptyArray is returned.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations249(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Repositories.Collections.Dictionary.IRepositoryDomainObjectsDictionaryFactory")
                return CreateRegistrations(typeof(Mobile.Domain.Repositories.Collections.Dictionary.RepositoryDomainObjectsDictionaryFactory), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Domain.Repositories.Collections.Dictionary.IRepositoryDomainObjectsDictionaryFactory)});
            // Matched only by the exact interface name. Asking for the implementation class by
            // name returns EmptyArray from this method.
            if (serviceType.FullName == "Mobile.Domain.Context.ISymbolContextFactoryWithoutLifetimeScope")
                return CreateRegistrations(typeof(Mobile.Domain.Context.SymbolContextFactoryWithoutLifetimeScope), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Domain.Context.ISymbolContextFactoryWithoutLifetimeScope)});
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Copy.IStrategyRoiPeriodDateCalculator")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Copy.StrategyRoiPeriodDateCalculator), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Server.Copy.IStrategyRoiPeriodDateCalculator)});
            if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IStrategyProviderStateEventsObserver")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.StrategyProviderStateEventsObserver), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IStrategyProviderStateEventsObserver)});
            // Here the requested name is the concrete PartnerCenterViewModel itself, and the
            // exposed array holds only that class. A request made with an interface type therefore
            // never reaches this branch.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.PartnerCenterViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.PartnerCenterViewModel), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.PartnerCenterViewModel)});
            if (serviceType.FullName == "Mobile.ViewModels.Dialogs.PromptReview.IPromptReviewViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.Dialogs.PromptReview.PromptReviewViewModel), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.ViewModels.Dialogs.PromptReview.IPromptReviewViewModel)});
            // The Type[] literal is allocated anew on every matching call. Each lookup hands
            // CreateRegistrations its own array.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorStandardTabViewModelFactory")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Settings.Period.PeriodSelectorStandardTabViewModelFactory), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.ViewModels.Chart.Settings.Period.IPeriodSelectorStandardTabViewModelFactory)});
            // No match in this method yields EmptyArray.
            return EmptyArray;
        }
        /// <summary>
        /// Holds only two names. A miss costs two comparisons.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations250(Type serviceType)
        {
            // A translator registered as FactoryPerOwner with Owned.No, following the file's
            // pairing for that InstanceKind.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.Quotes.IProtoSpotEventToSpotQuoteTranslator")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.Quotes.ProtoSpotEventToSpotQuoteTranslator), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Server.Symbol.Quotes.IProtoSpotEventToSpotQuoteTranslator)});
            // The requested type comes from the Domain tutorial-state namespace, but the type that
            // gets built comes from Infrastructure. Both typeof operands must stay in step with
            // the string.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IEndOfTutorialTutorialState")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.EndOfTutorialTutorialState), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IEndOfTutorialTutorialState)});
            // Unlisted names fall through to EmptyArray.
            return EmptyArray;
        }
        static SingleThreadComponentRegistration[] GetRegistrations251(Type serviceType)
        {
            // Registered as SingleInstancePerOwner with Owned.Transient. Switching it to
            // FactoryPerOwner would change only this entry, since each branch carries its own
            // arguments.
            if (serviceType.FullName == "Mobile.Domain.Symbols.MarketDepth.Cached.IMarketDepthCachedModel")
                return CreateRegistrations(typeof(Mobile.Domain.Symbols.MarketDepth.Cached.MarketDepthCachedModel), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.Domain.Symbols.MarketDepth.Cached.IMarketDepthCachedModel)});
            if (serviceType.FullName == "Mobile.Domain.ProfileManagement.IKycProfileManagementAppropriatenessPassValueSource")
                return CreateRegistrations(typeof(Mobile.Domain.ProfileManagement.KycProfileManagementAppropriatenessPassValueSource), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Domain.ProfileManagement.IKycProfileManagementAppropriatenessPassValueSource)});
            // Worked example: passing typeof(Mobile.Domain.Bonuses.IRealizedBonusProvider) fails
            // the two comparisons above and matches here. It returns
            // CreateRegistrations(typeof(RealizedBonusProvider), FactoryPerOwner, Owned.No,
            // [IRealizedBonusProvider]), and the remaining four checks are never run.
            if (serviceType.FullName == "Mobile.Domain.Bonuses.IRealizedBonusProvider")
                return CreateRegistrations(typeof(Mobile.Domain.Bonuses.RealizedBonusProvider), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Domain.Bonuses.IRealizedBonusProvider)});
            // The implementation lives under Infrastructure.Server.Connection.CId, while the
            // interface is in Domain.Account. Renaming or moving either one breaks this match
            // silently, with no compile error.
            if (serviceType.FullName == "Mobile.Domain.Account.ICIdTraderAccountEditService")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.CIdTraderAccountEditService), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Domain.Account.ICIdTraderAccountEditService)});
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IActivateAccountAndTopUpTutorialState")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ActivateAccountAndTopUpTutorialState), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IActivateAccountAndTopUpTutorialState)});
            // The validator registered here uses SingleInstancePerOwner. The QuickTrade variant in
            // GetRegistrations256 uses FactoryPerOwner, and the two entries do not affect each
            // other.
            if (serviceType.FullName == "Mobile.ViewModels.Validation.Protection.IStopLossPipsRangeValidator")
                return CreateRegistrations(typeof(Mobile.ViewModels.Validation.Protection.StopLossPipsRangeValidator), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.ViewModels.Validation.Protection.IStopLossPipsRangeValidator)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.IPitchforkCreateRenderingModelService")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.PitchforkCreateRenderingModelService), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork.IPitchforkCreateRenderingModelService)});
            // Falls through to EmptyArray when none of the seven names match.
            return EmptyArray;
        }
        /// <summary>
        /// Same lookup pattern. The names it checks are all interface names, each exposed as
        /// itself.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations252(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IRelevantEducationQuestionTranslator")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.RelevantEducationQuestionTranslator), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.IRelevantEducationQuestionTranslator)});
            // The implementation comes from Infrastructure.FileManagement, while the service name
            // is in Domain.Application.
            if (serviceType.FullName == "Mobile.Domain.Application.IDealsCacheFolderPathService")
                return CreateRegistrations(typeof(Mobile.Infrastructure.FileManagement.DealsCacheFolderPathService), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Domain.Application.IDealsCacheFolderPathService)});
            // The interface is in Domain.Copy.Conversions and the class is in
            // Infrastructure.Copy.Conversions. The match is on the interface string only.
            if (serviceType.FullName == "Mobile.Domain.Copy.Conversions.IConversionRateService")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Conversions.ConversionRateService), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Domain.Copy.Conversions.IConversionRateService)});
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Properties.Selectable.Factories.IUploadDocumentsPropertyViewModelsFactory")
                return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Properties.Selectable.Factories.UploadDocumentsPropertyViewModelsFactory), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.ViewModels.Kyc.Properties.Selectable.Factories.IUploadDocumentsPropertyViewModelsFactory)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.Parameters.IParameterViewModelByValueTypeFactory")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.IndicatorList.Parameters.ParameterViewModelByValueTypeFactory), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.ViewModels.Chart.IndicatorList.Parameters.IParameterViewModelByValueTypeFactory)});
            // A renderer entry; comparing against this string is the last check before the method
            // gives up.
            if (serviceType.FullName == "Mobile.Views.Drawings.IFibonacciTimezonesLevelRenderer")
                return CreateRegistrations(typeof(Mobile.Views.Drawings.FibonacciTimezonesLevelRenderer), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Views.Drawings.IFibonacciTimezonesLevelRenderer)});
            // EmptyArray is returned when the requested name is none of the six above.
            return EmptyArray;
        }
        /// <summary>
        /// Three names. A miss costs three ordinal comparisons.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations253(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Blotter.Filter.Update.IPartialUpdateRequestToBlotterFilterTranslator")
                return CreateRegistrations(typeof(Mobile.Domain.Blotter.Filter.Update.PartialUpdateRequestToBlotterFilterTranslator), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Domain.Blotter.Filter.Update.IPartialUpdateRequestToBlotterFilterTranslator)});
            if (serviceType.FullName == "Mobile.ViewModels.Services.QuickTrade.IQuickTradeMarketRangeSettingsService")
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.QuickTrade.QuickTradeMarketRangeSettingsService), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.ViewModels.Services.QuickTrade.IQuickTradeMarketRangeSettingsService)});
            // A factory entry registered with FactoryPerOwner and Owned.No.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet.ITradingCentralChartTargetSheetViewModelFactory")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet.TradingCentralChartTargetSheetViewModelFactory), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet.ITradingCentralChartTargetSheetViewModelFactory)});
            // No match returns EmptyArray.
            return EmptyArray;
        }
        /// <summary>
        /// Four names, all interfaces whose implementation sits in the same namespace as the
        /// interface.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations254(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Repositories.Collections.Filtering.IFilteredRepositoryItemsCollectionFactory")
                return CreateRegistrations(typeof(Mobile.Domain.Repositories.Collections.Filtering.FilteredRepositoryItemsCollectionFactory), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Domain.Repositories.Collections.Filtering.IFilteredRepositoryItemsCollectionFactory)});
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.IOffsetTranslator")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Translators.OffsetTranslator), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Server.Translators.IOffsetTranslator)});
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.ISymbolByAutochartistAliasLoader")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.SymbolByAutochartistAliasLoader), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Server.Symbol.ISymbolByAutochartistAliasLoader)});
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Alerts.IProtoCHNotificationListProvider")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Alerts.ProtoCHNotificationListProvider), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Server.Connection.CId.Alerts.IProtoCHNotificationListProvider)});
            // Unmatched types yield EmptyArray.
            return EmptyArray;
        }
        /// <summary>
        /// Five names mixing factories, view models, a provider and a renderer.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations255(Type serviceType)
        {
            // The Domain interface maps to an Infrastructure factory class, and both namespace
            // paths must be kept current by hand.
            if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Roi.IFollowerAllTimeRoiValueSourceFactory")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Followers.Roi.FollowerAllTimeRoiValueSourceFactory), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Domain.Copy.Followers.Roi.IFollowerAllTimeRoiValueSourceFactory)});
            // A view model registered with SingleInstancePerOwner and Owned.Transient.
            if (serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.Items.ActivateAccount.IFluidOnBoardingActivateAccountKycAttentionViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Items.ActivateAccount.FluidOnBoardingActivateAccountKycAttentionViewModel), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.ViewModels.FluidOnBoardingRibbon.Items.ActivateAccount.IFluidOnBoardingActivateAccountKycAttentionViewModel)});
            if (serviceType.FullName == "Mobile.ViewModels.Dialogs.CreateAccount.IUrlForFirstAccountProvider")
                return CreateRegistrations(typeof(Mobile.ViewModels.Dialogs.CreateAccount.UrlForFirstAccountProvider), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.ViewModels.Dialogs.CreateAccount.IUrlForFirstAccountProvider)});
            // A menu item view model using the same SingleInstancePerOwner and Owned.Transient
            // pairing.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems.IRestartCopyingMenuItemViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems.RestartCopyingMenuItemViewModel), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems.IRestartCopyingMenuItemViewModel)});
            if (serviceType.FullName == "Mobile.Views.Drawings.IEquidistantPriceChannelRenderer")
                return CreateRegistrations(typeof(Mobile.Views.Drawings.EquidistantPriceChannelRenderer), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Views.Drawings.IEquidistantPriceChannelRenderer)});
            // EmptyArray is returned when none of the five names match.
            return EmptyArray;
        }
        /// <summary>
        /// Seven names. Their order has no effect on results because no two are equal.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations256(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Deals.IDepthSnapshotServiceWithCashing")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Deals.DepthSnapshotServiceWithCashing), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Server.Deals.IDepthSnapshotServiceWithCashing)});
            // The interface is declared under Infrastructure.Server.Connection.Maintenance, but
            // the class that gets built is in Infrastructure.Maintenance.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.Maintenance.IMaintenancePeriodJsonDownloader")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Maintenance.MaintenancePeriodJsonDownloader), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Server.Connection.Maintenance.IMaintenancePeriodJsonDownloader)});
            // Uses FactoryPerOwner with Owned.No, unlike StopLossPipsRangeValidator in
            // GetRegistrations251, which uses SingleInstancePerOwner with Owned.Transient.
            if (serviceType.FullName == "Mobile.ViewModels.Validation.Protection.IQuickTradeStopLossPipsRangeValidator")
                return CreateRegistrations(typeof(Mobile.ViewModels.Validation.Protection.QuickTradeStopLossPipsRangeValidator), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.ViewModels.Validation.Protection.IQuickTradeStopLossPipsRangeValidator)});
            // A factory interface that still uses SingleInstancePerOwner with Owned.Transient, not
            // the FactoryPerOwner pairing most factory entries here use.
            if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.Factory.IMenuItemsCollectionFactory")
                return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.Factory.MenuItemsCollectionFactory), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.ViewModels.Services.Navigation.Factory.IMenuItemsCollectionFactory)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion.IFibonacciExpansionLevelsService")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion.FibonacciExpansionLevelsService), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion.IFibonacciExpansionLevelsService)});
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse.IGetPixelCoordinatesForEllipseService")
                return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse.GetPixelCoordinatesForEllipseService), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse.IGetPixelCoordinatesForEllipseService)});
            // The last name this method checks; a miss after it returns EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Autochartists.IAutochartistViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Autochartists.AutochartistViewModel), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Autochartists.IAutochartistViewModel)});
            // No match yields EmptyArray.
            return EmptyArray;
        }
        /// <summary>
        /// Seven names, including the only entry in this file that exposes more than one service
        /// type.
        /// </summary>
        static SingleThreadComponentRegistration[] GetRegistrations257(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Invite.IInviteAppEnabilityProvider")
                return CreateRegistrations(typeof(Mobile.Domain.Invite.InviteAppEnabilityProvider), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Domain.Invite.IInviteAppEnabilityProvider)});
            // A Domain.Deals interface backed by a class in Infrastructure.Server.Deals.
            if (serviceType.FullName == "Mobile.Domain.Deals.IDealOppositePriceRequester")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Deals.DealOppositePriceRequester), InstanceKind.FactoryPerOwner, Owned.No, new Type[]{typeof(Mobile.Domain.Deals.IDealOppositePriceRequester)});
            // Registered with SingleInstancePerOwner and Owned.Transient, even though the
            // interface sits in Infrastructure rather than ViewModels.
            if (serviceType.FullName == "Mobile.Infrastructure.Margin.ICalculateExpectedMarginsPromise")
                return CreateRegistrations(typeof(Mobile.Infrastructure.Margin.CalculateExpectedMarginsPromise), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.Infrastructure.Margin.ICalculateExpectedMarginsPromise)});
            // This branch matches only the concrete SettingsViewModel name. The array still
            // exposes both ISettingsViewModel and SettingsViewModel, and passing
            // typeof(ISettingsViewModel) to this method returns EmptyArray.
            if (serviceType.FullName == "Mobile.ViewModels.Settings.SettingsViewModel")
                // Transient as on iOS: the back stack disposes the screen it closes.
                return CreateRegistrations(typeof(Mobile.ViewModels.Settings.SettingsViewModel), InstanceKind.Transient, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.Settings.ISettingsViewModel), typeof(Mobile.ViewModels.Settings.SettingsViewModel)});
            // A card view model registered with SingleInstancePerOwner and Owned.Transient.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewNewsCardViewModel")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.SymbolOverviewNewsCardViewModel), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewNewsCardViewModel)});
            // The requested interface is in the Followers.StartCopying namespace, while the
            // implementation comes from CopyApp.Copying. The string follows the interface.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingCountDown")
                return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopyingCountDown), InstanceKind.SingleInstancePerOwner, Owned.Transient, new Type[]{typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingCountDown)});
            // Returns EmptyArray when none of the six names match.
            return EmptyArray;
        }
    }
    // ReSharper restore RedundantTypeArgumentsOfMethod
}
