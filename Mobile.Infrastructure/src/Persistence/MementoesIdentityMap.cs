/*
 * Keeps a two-way registry between memento types and the string identities under which they are
 * persisted. The constructor registers every pair once; lookups then go either way, by identity
 * when stored data is read back and by type when a memento is saved or queued. Storage uses the
 * identity, not the type name: the file storage names each file after it and keys the file's
 * content by it. Changing a string here therefore leaves data saved under the old string
 * unreachable through this map. Several identities differ from their type names; for example,
 * LastLoggedUserMemento is stored as "FrontendLastLoggedUserMemento". The loading queue takes its
 * full list of mementoes from here.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Mobile.Infrastructure.Chart;
using Mobile.Infrastructure.Connection.BestProxy;
using Mobile.Infrastructure.Copy.Followers.Filter;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Invite.SponsorProducts;
using Mobile.Infrastructure.Kyc.Dialogs;
using Mobile.Infrastructure.Partner;
using Mobile.Infrastructure.Persistence.Mementoes;
using Mobile.Infrastructure.PromptReview;
using Mobile.Infrastructure.Pushes.Token.Holder;
using Mobile.Infrastructure.Server.Connection;
using Mobile.Infrastructure.Server.Connection.CId.Alerts;
using Mobile.Infrastructure.Server.Connection.CId.Authentication;
using Mobile.Infrastructure.Server.Connection.CId.Watchlist;
using Mobile.Infrastructure.Server.PersistingMechanism.Users;
using Mobile.Infrastructure.Services.UsaResidency;
using Mobile.Infrastructure.Services.WhatsNew;
using Mobile.Infrastructure.Symbols.RecentSymbols;
using Mobile.Infrastructure.Tutorial.Persistence;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.FibonacciArc.Levels;
using Mobile.Domain.Drawings.FibonacciExpansion.Levels;
using Mobile.Domain.Drawings.FibonacciFan.Levels;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.Domain.Drawings.FibonacciTimezones.Levels;
using Mobile.Domain.Drawings.Pitchfork.Levels;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Invite;
using Mobile.Domain.Persistence;
using Mobile.Domain.Watchlist;
using Mobile.Infrastructure.Server.ChartSource.Cache;
using Mobile.Infrastructure.Services.Time;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.ViewModels;
using Mobile.ViewModels.Apps.Menu.Items.LogLevels;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.Domain.Trading.Positions.Aggregation;
using Mobile.Domain.Persistence.Initialization;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Chart.Targets.Common.Settings;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Palette;
using Mobile.ViewModels.Dialogs.ColorPicker.Mode;
using Mobile.ViewModels.Kyc.Sections.Final.Persistence;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Advertising;
using Mobile.ViewModels.Services.Analytic.Events;
using Mobile.ViewModels.Services.Analytic.Monitors;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Orders.Create.Persistence;

namespace Mobile.Infrastructure.Persistence
{
    /// <summary>
    /// Both dictionaries are filled only in the constructor and never changed afterwards, so the
    /// map stays fixed for the lifetime of the instance.
    /// </summary>
    public class MementoesIdentityMap : IMementoesIdentityMap
    {
        /// <summary>
        /// Reverse index of _typesByIdDictionary; the two always hold the same pairs, because Add
        /// writes both.
        /// </summary>
        private readonly Dictionary<Type, string> _identitiesByTypeDictionary = new Dictionary<Type, string>();
        /// <summary>
        /// Identity-to-type index, and also the source that AllRootMementoes enumerates.
        /// </summary>
        private readonly Dictionary<string, Type> _typesByIdDictionary = new Dictionary<string, Type>();

        /// <summary>
        /// Each Add uses Dictionary.Add, so a repeated identity or a type registered twice throws
        /// ArgumentException here and the map cannot be built. A new memento needs a unique string
        /// and a type that is not listed yet.
        /// </summary>
        public MementoesIdentityMap()
        {
            // Like every identity, "Version" becomes a file name in the settings directory, so the
            // string must stay as it is to find existing data.
            Add<VersionMemento>("Version");

            Add<ProxyListMemento>("ProxyListMemento");

            // The identity differs from the type name; it is the string, not the type name, that
            // must stay unchanged for previously saved data to be found.
            Add<LastLoggedUserMemento>("FrontendLastLoggedUserMemento");
            Add<WatchlistSymbolsRootMemento>("WatchListSymbolsRootMemento");
            Add<CreateDemoAccountMemento>("CreateDemoAccountMemento");
            Add<CreateLiveAccountMemento>("CreateLiveAccountMemento");
            Add<ChartSourceFileCachePathProviderMemento>("CacheFileNameParametersProviderMemento");
            Add<PositionsTabViewModelMemento>("PositionsTabViewModelMemento");
            Add<SparkChartSettingsMemento>("SparkChartSettingsMemento");
            Add<UserTimeOffsetMemento>("UserTimeOffsetMemento");
            Add<BalanceLineStateMemento>("BalanceLineStateMemento");
            Add<LastSelectedWatchlistMemento>("LastSelectedWatchListMemento");
            Add<MarketRangeViewModelMemento>("MarketRangeViewModelMemento");
            Add<QuickTradeMarketRangeMemento>("QuickTradeMarketRangeMemento");
            Add<ChartSettingsServicePerPellaroMemento>("ChartSettingsServicePerPellaroMemento");
            Add<QuickTradeTakeProfitMemento>("QuickTradeModeSettingsTakeProfitViewModelMemento");
            Add<QuickTradeStopLossMemento>("QuickTradeModeSettingsStopLossViewModelMemento");
            Add<StatusPanelMemento>("StatusPanelMemento");
            Add<AssetsSettingsMemento>("AssetsSettingsMemento");
            Add<NewOrdersStakePersistenceServiceMemento>("NewOrdersStakePersistenceServiceMemento");
            Add<NewOrdersLotPersistenceServiceMemento>("NewOrdersLotPersistenceServiceMemento");
            Add<CreateNewPriceAlertMemento>("CreateNewPriceAlertMemento");
            Add<StrategyProvidersViewModeMemento>("StrategyProvidersViewModeMemento");
            Add<NewOrdersVolumePersistenceServiceMemento>("NewOrdersVolumePersistenceServiceMemento");
            // Stored as "CIdLoginViewModelMemento", which is distinct from the "CIdLoginMemento"
            // identity registered further down; both must stay unique or construction throws.
            Add<CIdAuthenticationViewModelMemento>("CIdLoginViewModelMemento");
            Add<LastShownAppMemento>("LastShownAppMemento");
            Add<QuickTradeServiceMemento>("QuickTradeServiceMemento");
            Add<ElronexQuickTradeCheckToleranceSettingsServiceMemento>("ElronexQuickTradeCheckToleranceSettingsServiceMemento");
            Add<PushTokenHolderMemento>("CloudMessagingTokenHolderMemento");
            Add<DeviceCloudNotificationsSettingsMemento>("DeviceCloudNotificationsSettingsMemento");
            Add<ProfileStatusesMemento>("ProfileStatusesMemento");
            Add<CIdMarginCallValuesMemento>("CIdMarginCallValuesMemento");
            Add<ReferralParametersMemento>("ReferralParametersMemento");
            Add<MiriNexIBParametersMemento>("MiriNexIBParametersMemento");
            Add<ChartTutorialMemento>("ChartTutorialMemento");
            Add<IntroductionBrokerRequestMemento>("IntroductionBrokerRequestMemento");
            Add<FibonacciLevelCollectionMemento>("FibonacciLevelCollectionMemento");
            Add<FibonacciExpansionLevelCollectionMemento>("FibonacciExpansionLevelCollectionMemento");
            Add<LogLevelMemento>("LogLevelMemento");
            Add<WatchlistCollectionStateRootMemento>("WatchlistCollectionStateRootMemento");
            Add<CleanupFileCachesMemento>("CleanupFileCachesMemento");
            Add<TutorialMemento>("TutorialMemento");
            Add<AutochartistPersistenceServiceMemento>("AutochartistPersistenceServiceMemento");
            Add<RegistrationScreenOpenedEventHandlerMemento>("RegistrationScreenOpenedEventHandlerMemento");
            Add<CIdLoginMemento>("CIdLoginMemento");
            Add<Mobile.Domain.User.LastLoggedInCidAccountMemento>("LastLoggedInCidAccountMemento");
            Add<TargetSettingsMemento>("TargetSettingsMemento");
            Add<RecentlyUsedIndicatorsPerPellaroMemento>("RecentlyUsedIndicatorsPerPellaroMemento");
            Add<ColorSelectionModePersistenceServiceMemento>("ColorSelectionModePersistenceServiceMemento");
            Add<CustomColorsPaletteServiceMemento>("CustomColorsPaletteServiceMemento");
            Add<PromptReviewMemento>("PromptReviewMemento");
            Add<KycProfileDocumentCommandMemento>("KycProfileDocumentCommandMemento");
            Add<FirebaseUTMDataAlreadySentMemento>("FirebaseUTMDataAlreadySentMemento");
            Add<FollowersFilterMemento>("FollowersFilterMemento");
            Add<FavoriteChartFramePeriodsPerPellaroMemento>("FavoriteChartFramePeriodsPerPellaroMemento");
            Add<ChatAttachmentsMemento>("ChatAttachmentsMemento");
            Add<LastLoggedInUserInformationPerPellaroMemento>("LastLoggedInUserInformationPerPellaroMemento");
            Add<HistoryFilterSettingsMemento>("HistoryFilterSettingsMemento");
            Add<HistoryFilterSymbolSettingsMemento>("HistoryFilterSymbolSettingsMemento");
            Add<ChartDrawingsSetUpSwitcherMemento>("ChartDrawingsSetUpSwitcherMemento");
            Add<PitchforkSchiffLevelCollectionMemento>("PitchforkSchiffLevelCollectionMemento");
            Add<PitchforkAndrewsLevelCollectionMemento>("PitchforkAndrewsLevelCollectionMemento");
            Add<PitchforkModifiedSchiffLevelCollectionMemento>("PitchforkModifiedSchiffLevelCollectionMemento");
            Add<FibonacciTimezonesLevelCollectionMemento>("FibonacciTimezonesLevelCollectionMemento");
            Add<DrawingParametersCollectionMemento>("DrawingParametersCollectionMemento");
            Add<TextDrawingDefaultsMemento>("TextDrawingDefaultsMemento");
            Add<FibonacciArcLevelCollectionMemento>("FibonacciArcLevelCollectionMemento");
            Add<FibonacciFanLevelCollectionMemento>("FibonacciFanLevelCollectionMemento");
            Add<UtmParametersMemento>("UtmParametersMemento");
            Add<UsaResidencyMemento>("UsaResidencyMemento");
            Add<InviteAppNameMemento>("InviteAppNameMemento");
            Add<SponsorProductPerPellaroMemento>("SponsorProductPerPellaroMemento");
            Add<InvitedTradersCountPerPellaRoMemento>("InvitedTradersCountPerPellaRoMemento");
            Add<RecentSymbolsPerPellaroMemento>("RecentSymbolsPerPellaroMemento");
            Add<WhatsNewMemento>("WhatsNewMemento");
            // Another type whose identity is not its type name: a lookup by
            // "TraderAccountsMemento" returns CidTraderAccountsMemento.
            Add<CidTraderAccountsMemento>("TraderAccountsMemento");
            Add<LastLoggedInAccountMemento>("LastLoggedInAccountMemento");
        }

        /// <summary>
        /// Exposes the identity-to-type dictionary itself as a sequence of pairs. The loading queue
        /// walks it to append every non-priority memento, in the order this enumeration yields.
        /// </summary>
        public IEnumerable<KeyValuePair<string, Type>> AllRootMementoes => _typesByIdDictionary;

        /// <summary>
        /// Returns false with type set to null when the identity is unknown; a null identity makes
        /// the dictionary throw ArgumentNullException.
        /// </summary>
        public bool TryGetMementoType(string identity, [NotNullWhen(true)] out Type type)
        {
            return _typesByIdDictionary.TryGetValue(identity, out type);
        }

        /// <summary>
        /// Mirror of TryGetMementoType keyed by type; it returns false and a null identity for an
        /// unregistered type.
        /// </summary>
        public bool TryGetMementoIdentity(Type type, [NotNullWhen(true)] out string identity)
        {
            return _identitiesByTypeDictionary.TryGetValue(type, out identity);
        }

        /// <summary>
        /// Throwing variant; the loading queue calls it for each priority type, so a priority type
        /// left out of the constructor makes the queue's construction fail. For example,
        /// typeof(string) throws InvalidOperationException naming that type.
        /// </summary>
        public string GetMementoIdentity(Type type)
        {
            if (TryGetMementoIdentity(type, out var identity))
                return identity;

            throw new InvalidOperationException($"Identity for the type {type} is not registered");
        }

        /// <summary>
        /// Throwing variant used by the loading queue's Remove, so removing an identity that is not
        /// registered here raises InvalidOperationException rather than doing nothing.
        /// </summary>
        public Type GetMementoType(string identity)
        {
            if (TryGetMementoType(identity, out var memento))
                return memento;

            throw new InvalidOperationException($"Memento for identity {identity} is not registered");
        }

        /// <summary>
        /// Writes the pair into both dictionaries so that lookups in either direction stay
        /// consistent.
        /// </summary>
        private void Add<TMemento>(string id)
        {
            var type = typeof(TMemento);
            _typesByIdDictionary.Add(id, type);
            // If the type is already registered, this throws after the identity entry was added;
            // construction aborts in that case, so the half-written pair is never observed.
            _identitiesByTypeDictionary.Add(type, id);
        }
    }
}
