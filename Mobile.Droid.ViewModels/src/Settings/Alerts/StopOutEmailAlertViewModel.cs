/*
 * Shows the stop-out email alert, whose title includes the account's margin stop-out level and is
 * refreshed whenever the trading account info updates. The title function is built statically and
 * passed to the base constructor. The constructor then subscribes to updates and refreshes once,
 * and Dispose removes the subscription before the base disposes.
 */
using System;
using Core.Container;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Connection;
using Mobile.Domain.EmailAlerts;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public class StopOutEmailAlertViewModel : EmailAlertViewModel, IStopOutEmailAlertViewModel
    {
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public StopOutEmailAlertViewModel(ICIdEmailAlert alert, ITradingAccountInfoRepository tradingAccountInfoRepository,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ICIdEmailAlertRepository cIdEmailAlertRepository, ICIdLoggedInUserService cIdLoggedInUserService,
            ISendEmailValueSourceFactory sendEmailValueSourceFactory,
            IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory,
            ICurrentCultureService currentCultureService, IBuildConfiguration buildConfiguration)
            : base(currentCultureService, alert, singularAsyncOperationFactory, cIdEmailAlertRepository,
                cIdLoggedInUserService, sendEmailValueSourceFactory, currentAccountIsSharedWithMeValueSourceFactory, buildConfiguration, GetTitle(tradingAccountInfoRepository))
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            // An update that arrives before this subscription is covered by the refresh just after
            // it.
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += UpdateTitle;
            UpdateTitle();
        }

        private void UpdateTitle()
        {
            TitleField.Refresh();
        }

        public override void Dispose()
        {
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= UpdateTitle;
            base.Dispose();
        }

        /// <summary>
        /// Static because it is called in the base constructor argument list, where instance
        /// members can't be used. The lambda reads the repository on every evaluation, so each
        /// refresh picks up the current level: zero gives just the stop-out text, and a level of 50
        /// gives that text followed by " (50%)".
        /// </summary>
        private static Func<string> GetTitle(ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            return () =>
                tradingAccountInfoRepository.TradingAccountInfo.MarginStopoutLevel == decimal.Zero
                    ? MobileStrings.EmailAlerts_StopOut
                    : $"{MobileStrings.EmailAlerts_StopOut} ({tradingAccountInfoRepository.TradingAccountInfo.MarginStopoutLevel}%)";
        }
    }
}
