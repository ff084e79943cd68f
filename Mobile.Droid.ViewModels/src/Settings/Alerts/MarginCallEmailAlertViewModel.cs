/*
 * Extends the email alert row with a margin-level threshold chosen from a list of default levels.
 * Picking a level updates the margin call locally and starts the base class's save operation. Here
 * that save sends the threshold through the margin call repository and also runs the base email
 * and push write when the toggles differ from the alert. The threshold in place before the first
 * unsaved pick is remembered so a failed save can restore it. Updates from the margin call or the
 * alert resync both the toggles and the selected level.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Connection;
using Mobile.Domain.EmailAlerts;
using Mobile.Domain.Localization;
using Mobile.Domain.Promises;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public class MarginCallEmailAlertViewModel : EmailAlertViewModel, IMarginCallEmailAlertViewModel
    {
        private readonly ICIdEmailAlert _alert;
        private readonly ICIdMarginCallRepository _cIdMarginCallRepository;
        private readonly CIdMarginCall _marginCall;
        private readonly IMarginLevelsFactory _marginLevelsFactory;
        private readonly IMobileThreadSafeField<MarginLevel> _selectedMarginLevel;
        /// <summary>
        /// Starts empty so the getter does not return null before the constructor fills it from the
        /// factory.
        /// </summary>
        private IEnumerable<MarginLevel> _defaultMarginLevels = new MarginLevel[0];
        private MarginLevel _previousMarginLevel;
        /// <summary>
        /// True from the first unsaved level pick until a save completes; while true,
        /// _previousMarginLevel holds the threshold in place before that pick.
        /// </summary>
        private bool _isMarginLevelUnsaved;

        public MarginCallEmailAlertViewModel(CIdMarginCall marginCall, ICIdEmailAlert alert,
            System.Func<string> titleGetter, ICIdMarginCallRepository cIdMarginCallRepository,
            IMarginLevelsFactory marginLevelsFactory, ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ICIdEmailAlertRepository cIdEmailAlertRepository, ICIdLoggedInUserService cIdLoggedInUserService,
            ISendEmailValueSourceFactory sendEmailValueSourceFactory,
            IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory, ICurrentCultureService currentCultureService, IBuildConfiguration buildConfiguration)
            : base(currentCultureService, alert, singularAsyncOperationFactory, cIdEmailAlertRepository,
                cIdLoggedInUserService, sendEmailValueSourceFactory, currentAccountIsSharedWithMeValueSourceFactory, buildConfiguration, titleGetter)
        {
            _marginCall = marginCall;
            _alert = alert;
            _cIdMarginCallRepository = cIdMarginCallRepository;
            _marginLevelsFactory = marginLevelsFactory;
            _selectedMarginLevel = MobileThreadSafeFields.CreateMutable<MarginLevel>(this, OnSetSelectedMarginLevel);
            // Margin call updates take the same path as alert updates, which reaches the
            // UpdateSettings override below.
            _marginCall.Updated += OnAlertUpdated;

            UpdateSelectedMarginLevel();

            _marginLevelsFactory.DefaultLevelsChanged += UpdateDefaultMarginLevels;
            UpdateDefaultMarginLevels();
        }

        public IEnumerable<MarginLevel> DefaultMarginLevels
        {
            get => _defaultMarginLevels;
            private set
            {
                // Skips the notification only when Equals reports the new sequence equal to the
                // current one.
                if (Equals(_defaultMarginLevels, value))
                {
                    return;
                }
                _defaultMarginLevels = value;
                RaisePropertyChanged(nameof(DefaultMarginLevels));
            }
        }

        public MarginLevel SelectedMarginLevel
        {
            get => _selectedMarginLevel.Get();
            set => _selectedMarginLevel.Set(value);
        }

        private void UpdateDefaultMarginLevels()
        {
            DefaultMarginLevels = _marginLevelsFactory.CreateDefault();
        }

        private void OnSetSelectedMarginLevel(MarginLevel latestValue)
        {
            // With a threshold of 100, picking 150 then 200 before a save finishes remembers 100
            // once, sets the threshold to 200 and starts saves. Assigning a level equal to the
            // current threshold starts nothing.
            if (latestValue.Level != _marginCall.MarginLevelThreshold)
            {
                if (!_isMarginLevelUnsaved)
                {
                    _previousMarginLevel = _marginLevelsFactory.Create(_marginCall.MarginLevelThreshold);
                    _isMarginLevelUnsaved = true;
                }
                _marginCall.Update(latestValue.Level);
                SendNotificationsSettingsOperation.Start();
            }
        }

        protected override async Task SendNotificationsSettingsInternalAsync(IPublicCancellationToken cancellationToken)
        {
            // When both toggles equal the alert's stored flags, the base repository write is
            // replaced by an already completed success; otherwise it runs concurrently with the
            // margin call update.
            var defaultTask = IsAlertSettingsChanged()
                ? Task.FromResult(Mobile.Domain.Connection.Promises.ServerResult.Success)
                : base.SendNotificationsSettingsInternalAsync(cancellationToken);

            var getUpdatedMarginCallTask = GetUpdateMarginCallTaskIfNeeded(cancellationToken);

            // An exception from either task surfaces here, before the rollback check below.
            await Task.WhenAll(defaultTask, getUpdatedMarginCallTask);

            // Already finished after WhenAll, so this only reads the result.
            var marginCallResult = await getUpdatedMarginCallTask;
            if (_isMarginLevelUnsaved)
            {
                _isMarginLevelUnsaved = false;
                // On failure the remembered threshold is restored and the selected level rebuilt
                // from it; because that level then matches the threshold, OnSetSelectedMarginLevel
                // starts no new save.
                if (!marginCallResult.Succeed)
                {
                    _marginCall.Update(_previousMarginLevel.Level);
                    UpdateSelectedMarginLevel();
                }
            }
        }

        /// <summary>
        /// True when neither toggle differs from the alert's stored values.
        /// </summary>
        private bool IsAlertSettingsChanged() =>
            IsEmailNotificationsEnabled == _alert.SendEmail && IsPushNotificationsEnabled == _alert.SendPush;

        private async Task<Mobile.Domain.Connection.Promises.ServerResult> GetUpdateMarginCallTaskIfNeeded(IPublicCancellationToken cancellationToken)
        {
            // Sends the currently selected level on every save, whether or not it changed.
            return await _cIdMarginCallRepository.UpdateNotification(_marginCall, SelectedMarginLevel.Level, cancellationToken);
        }

        protected override void UpdateSettings()
        {
            // Resyncs the base toggles first, then rebuilds the selected level from the margin
            // call's threshold.
            base.UpdateSettings();
            UpdateSelectedMarginLevel();
        }

        private void UpdateSelectedMarginLevel()
        {
            SelectedMarginLevel = _marginLevelsFactory.Create(_marginCall.MarginLevelThreshold);
        }

        public override void Dispose()
        {
            // Removes the subscriptions added here before the base class tears down its own.
            _marginCall.Updated -= OnAlertUpdated;
            _marginLevelsFactory.DefaultLevelsChanged -= UpdateDefaultMarginLevels;
            _selectedMarginLevel.Dispose();
            base.Dispose();
        }
    }
}
