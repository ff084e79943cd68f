/*
 * Formats one bonus transaction for display. Type, amount text and note are computed once in the
 * constructor and do not change afterwards. The date is wrapped in a user-offset time source,
 * which is the only member that Dispose releases.
 */
using System;
using Mobile.Domain.Bonuses;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    public class BonusViewModel : ViewModel, IBonusViewModel
    {
        public BonusViewModel(IMoneyFormatter moneyFormatter, IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
            IBonusTransaction bonus, IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory)
        {
            Model = bonus;

            Date = userOffsetTimeValueSourceFactory.CreateViewModel(bonus.DateTime);
            Type = bonus.BonusType;
            // Withdrawals are negated and every other type keeps its sign. For example, a
            // withdrawal of 50 is formatted as -50 with the deposit asset's digits as read at
            // construction.
            AmountText = moneyFormatter.FormatWithPrecision(
                bonus.Value * (Type == BonusType.Withdrawal ? -1 : 1), 
                depositAssetDigitsEagerValueSource.Value);
            ExternalNote = bonus.Note;
        }

        /// <summary>
        /// Follows the user's time offset and must be disposed with this view model.
        /// </summary>
        public IThreadSafeValueSourceViewModel<DateTime?> Date { get; }

        public BonusType Type { get; }

        public string AmountText { get; }

        public IDomainObjectWithId Model { get; }

        public string ExternalNote { get; }

        public void Dispose()
        {
            // ReSharper disable once ObjectLifecycleExpectSpecificSubtype
            // ReSharper disable once UseDisposeAsyncWhenAvailable
            Date.Dispose();
        }
    }
}
