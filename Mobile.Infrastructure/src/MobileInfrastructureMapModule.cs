/*
 * Registers one memento map factory per persisted memento type with the MapModule base, passing
 * each as a lambda that builds a new map rather than a ready instance. The constructor holds all
 * 28 registrations, and it is the only place in this class where a map joins the module.
 */
using Core.Mapper.Configuration;
using Mobile.Infrastructure.Chart;
using Mobile.ViewModels.Services.Analytic.Events;
using Mobile.Infrastructure.Tutorial.Persistence;
using Mobile.Infrastructure.Copy.Followers.Filter;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Invite.SponsorProducts;
using Mobile.Infrastructure.Kyc.Dialogs;
using Mobile.Infrastructure.Partner;
using Mobile.Domain.Invite;
using Mobile.Infrastructure.PromptReview;
using Mobile.Infrastructure.Pushes.Token.Holder;
using Mobile.Infrastructure.Server.PersistingMechanism.Users;
using Mobile.Infrastructure.Services.Time;
using Mobile.Infrastructure.Services.UsaResidency;
using Mobile.Infrastructure.Services.WhatsNew;
using Mobile.Infrastructure.Symbols.RecentSymbols;
using Mobile.ViewModels.Services.Advertising;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.Infrastructure.Connection.BestProxy;
using Mobile.Infrastructure.Persistence;

namespace Mobile.Infrastructure
{
    public class MobileInfrastructureMapModule : MapModule
    {
        /// <summary>
        /// Adding a persisted memento type means adding its map here. Several maps come in a plain
        /// and a per-pellaro or per-broker pair, and each variant needs its own registration.
        /// </summary>
        public MobileInfrastructureMapModule()
        {
            Register(() => new UserTimeOffsetMementoMap());
            Register(() => new PushTokenHolderMementoMap());
            Register(() => new ProfileStatusesMementoMap());
            Register(() => new ProfileManagementStatusMementoMap());
            Register(() => new ReferralParametersMementoMap());
            Register(() => new MiriNexIBParametersMementoMap());
            Register(() => new CleanupFileCachesMementoMap());
            Register(() => new RegistrationScreenOpenedEventHandlerMementoMap());
            Register(() => new TutorialMementoMap());
            Register(() => new ChartFramePeriodMementoMap());
            Register(() => new PromptReviewMementoMap());
            Register(() => new DeviceCloudNotificationsSettingsMementoMap());
            Register(() => new FollowersFilterMementoMap());
            Register(() => new FavoriteChartFramePeriodsMementoMap());
            Register(() => new FavoriteChartFramePeriodsPerPellaroMementoMap());
            Register(() => new ChartSettingsServicePerPellaroMementoMap());
            Register(() => new RecentlyUsedIndicatorsPerPellaroMementoMap());
            Register(() => new ProxyListMementoMap());
            Register(() => new UtmParametersMementoMap());
            Register(() => new UsaResidencyMementoMap());
            Register(() => new SponsorProductMementoMap());
            Register(() => new SponsorProductPerPellaroMementoMap());
            Register(() => new InvitedTradersCountPerPellaRoMementoMap());
            Register(() => new RecentSymbolsMementoMap());
            // RecentSymbols is the only type here registered in three variants: plain, per broker
            // and per pellaro. Each variant is its own map class and needs its own Register call.
            Register(() => new RecentSymbolsPerBrokerMementoMap());
            Register(() => new RecentSymbolsPerPellaroMementoMap());
            Register(() => new WhatsNewMementoMap());
            Register(() => new LastLoggedInAccountMementoMap());
        }
    }
}
