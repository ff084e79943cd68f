/*
 * Builds alert settings view models for stop-out, margin call, generic and daily account status
 * alerts. The factory holds only injected dependencies. Every call constructs a new view model
 * from the caller's alert data plus the subset of those dependencies its constructor takes, and it
 * keeps no reference to what it creates.
 */
using Core.Container;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Connection;
using Mobile.Domain.EmailAlerts;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;
using Mobile.ViewModels.ValueSources;
using System;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public class PushAndEmailAlertViewModelFactory : IPushAndEmailAlertViewModelFactory
    {
        /// <summary>
        /// Each field is passed unchanged into one or more of the constructors below; the trading
        /// account, margin call, margin levels and daily status dependencies each go to only one
        /// kind of view model.
        /// </summary>
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdEmailAlertRepository _cIdEmailAlertRepository;
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly ICIdMarginCallRepository _cIdMarginCallRepository;
        private readonly IFactory<ICurrentAccountIsSharedWithMeValueSource> _currentAccountIsSharedWithMeValueSourceFactory;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDailyAccountStatusAlertNotificationService _dailyAccountStatusAlertNotificationService;
        private readonly IMarginLevelsFactory _marginLevelsFactory;
        private readonly ISendEmailValueSourceFactory _sendEmailValueSourceFactory;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public PushAndEmailAlertViewModelFactory(ITradingAccountInfoRepository tradingAccountInfoRepository,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ICIdEmailAlertRepository cIdEmailAlertRepository,
            ICIdLoggedInUserService cIdLoggedInUserService,
            ISendEmailValueSourceFactory sendEmailValueSourceFactory,
            IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory,
            ICurrentCultureService currentCultureService,
            ICIdMarginCallRepository cIdMarginCallRepository,
            IMarginLevelsFactory marginLevelsFactory,
            IBuildConfiguration buildConfiguration,
            IDailyAccountStatusAlertNotificationService dailyAccountStatusAlertNotificationService)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
            _cIdEmailAlertRepository = cIdEmailAlertRepository;
            _cIdLoggedInUserService = cIdLoggedInUserService;
            _sendEmailValueSourceFactory = sendEmailValueSourceFactory;
            _currentAccountIsSharedWithMeValueSourceFactory = currentAccountIsSharedWithMeValueSourceFactory;
            _currentCultureService = currentCultureService;
            _cIdMarginCallRepository = cIdMarginCallRepository;
            _marginLevelsFactory = marginLevelsFactory;
            _buildConfiguration = buildConfiguration;
            _dailyAccountStatusAlertNotificationService = dailyAccountStatusAlertNotificationService;
        }

        /// <summary>
        /// No title getter is taken here: StopOutEmailAlertViewModel builds its own title from the
        /// trading account info repository and subscribes to its updates, and its Dispose removes
        /// that handler.
        /// </summary>
        public IStopOutEmailAlertViewModel CreateStopOutAlertViewModel(ICIdEmailAlert stopOutLevelAlert)
        {
            // Arguments are positional and the constructors order them differently, so keep each
            // call in the order of its own constructor.
            return new StopOutEmailAlertViewModel(stopOutLevelAlert, _tradingAccountInfoRepository, _singularAsyncOperationFactory,
                _cIdEmailAlertRepository, _cIdLoggedInUserService, _sendEmailValueSourceFactory, _currentAccountIsSharedWithMeValueSourceFactory, _currentCultureService, _buildConfiguration);
        }

        /// <summary>
        /// The margin call and title getter come from the caller; the margin call repository and
        /// margin levels factory go only to this view model.
        /// </summary>
        public IMarginCallEmailAlertViewModel CreateMarginCallAlertViewModel(CIdMarginCall marginCall, ICIdEmailAlert alert, Func<string> titleGetter)
        {
            return new MarginCallEmailAlertViewModel(marginCall, alert, titleGetter, _cIdMarginCallRepository, _marginLevelsFactory,
                _singularAsyncOperationFactory, _cIdEmailAlertRepository, _cIdLoggedInUserService, _sendEmailValueSourceFactory, _currentAccountIsSharedWithMeValueSourceFactory, _currentCultureService, _buildConfiguration);
        }

        /// <summary>
        /// The generic alert takes the title getter from the caller and no account-specific
        /// dependency.
        /// </summary>
        public IEmailAlertViewModel CreateAlertViewModel(ICIdEmailAlert alert, Func<string> titleGetter)
        {
            return new EmailAlertViewModel(_currentCultureService, alert, _singularAsyncOperationFactory,
                _cIdEmailAlertRepository, _cIdLoggedInUserService, _sendEmailValueSourceFactory, _currentAccountIsSharedWithMeValueSourceFactory, _buildConfiguration, titleGetter);
        }

        /// <summary>
        /// The daily account status view model is the only one given the notification service and,
        /// unlike the generic alert, takes no title getter.
        /// </summary>
        public IDailyAccountStatusAlertViewModel CreateDailyAccountStatusAlertViewModel(ICIdEmailAlert alert)
        {
	        return new DailyAccountStatusAlertViewModel(_currentCultureService, alert, _singularAsyncOperationFactory,
		        _cIdEmailAlertRepository, _cIdLoggedInUserService, _sendEmailValueSourceFactory,
		        _currentAccountIsSharedWithMeValueSourceFactory, _buildConfiguration, _dailyAccountStatusAlertNotificationService);
        }
    }
}
