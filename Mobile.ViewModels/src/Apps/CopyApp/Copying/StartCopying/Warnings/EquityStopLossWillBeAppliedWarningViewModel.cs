/*
 * Builds the warning that an equity stop loss will be applied to the copy trading account. It
 * refreshes that warning whenever the minimum equity stop loss source for the selected account is
 * invalidated. Update reads the selected account and the source's value, and if either is missing
 * the message is empty and no tooltip is offered. The tooltip command shows a notification with
 * the lowest priority, and IsError is fixed at false.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Notifications;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings
{
    public sealed class EquityStopLossWillBeAppliedWarningViewModel : ViewModel, IWarningViewModel
    {
        private readonly IMobileThreadSafeField<bool> _hasTooltip;

        private readonly IMobileThreadSafeField<string> _messageField;

        private readonly IMinEquityStopLossValueSource _minEquityStopLossValueSource;

        private readonly IMoneyFormatter _moneyFormatter;

        private readonly ISelectedAccountProvider _selectedAccountProvider;

        private readonly IStartCopyingNotificationsFactory _startCopyingNotificationsFactory;

        public EquityStopLossWillBeAppliedWarningViewModel(
            IStartCopyingNotificationsFactory startCopyingNotificationsFactory,
            IMoneyFormatter moneyFormatter,
            ISelectedAccountProvider selectedAccountProvider,
            IEquityStopLossValueSourceFactory equityStopLossValueSourceFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _startCopyingNotificationsFactory = startCopyingNotificationsFactory;
            _moneyFormatter = moneyFormatter;
            _selectedAccountProvider = selectedAccountProvider;
            // The source is created here for the selected account and belongs to this view model,
            // which disposes it.
            _minEquityStopLossValueSource = equityStopLossValueSourceFactory.CreateMinEquityStopLossValueSourceForSelectedAccount(selectedAccountProvider);

            ShowTooltipCommand = mobileRelayCommandFactory.Create(ShowTooltip);

            _messageField = MobileThreadSafeFields.CreateMutable<string>(this);
            // Both fields must exist before Update runs below, because Update writes Message and
            // HasTooltip through them.
            _hasTooltip = MobileThreadSafeFields.CreateMutable<bool>(this);

            _minEquityStopLossValueSource.Invalidated += Update;
            // Update is called once directly, so the message is ready without waiting for the
            // first invalidation.
            Update();
        }

        public string Message
        {
            get => _messageField.Get();
            private set => _messageField.Set(value);
        }

        public bool HasTooltip
        {
            get => _hasTooltip.Get();
            private set => _hasTooltip.Set(value);
        }

        public bool IsError => false;

        public IMobileCommand ShowTooltipCommand { get; }

        private void ShowTooltip()
        {
            var notification = _startCopyingNotificationsFactory.CreateEquityStopLossWillBeAppliedNotification();
            notification.ShowWithLowestPriority();
        }

        private void Update()
        {
            var selectedAccount = _selectedAccountProvider.SelectedAccount;
            if (selectedAccount == null)
            {
                Message = string.Empty;
                HasTooltip = false;
                return;
            }

            var minEquityStopLossValue = _minEquityStopLossValueSource.Value;
            if (minEquityStopLossValue == null)
            {
                Message = string.Empty;
                HasTooltip = false;
                return;
            }

            // The lower bound is always formatted as USD with two digits, whatever the account's
            // currency.
            var formattedLowerBoundValue = _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(50.0m, "USD", 2);

            // USD accounts show only the lower bound. Other currencies also show the source's
            // minimum value, formatted in the account's deposit currency with that currency's
            // digit count.
            if (selectedAccount.DepositCurrency == "USD")
            {
                Message = string.Format(MobileStrings.EquityStopLoss_0_WillAutomaticallyBeAppliedToYourCopyTradingAccount, formattedLowerBoundValue);
            }
            else
            {
                var formattedMinEquityStopLossValue = _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(minEquityStopLossValue.Value, selectedAccount.DepositCurrency, selectedAccount.DepositCurrencyDigits);
                Message = string.Format(MobileStrings.EquityStopLoss_0_1_WillAutomaticallyBeAppliedToYourCopyTradingAccount, formattedMinEquityStopLossValue, formattedLowerBoundValue);
            }

            HasTooltip = true;
        }

        /// <summary>
        /// The source is unhooked and disposed before the fields that Update writes to.
        /// </summary>
        public void Dispose()
        {
            ShowTooltipCommand?.Dispose();
            _minEquityStopLossValueSource.Invalidated -= Update;
            _minEquityStopLossValueSource.Dispose();
            _messageField.Dispose();
            _hasTooltip.Dispose();
        }
    }
}
