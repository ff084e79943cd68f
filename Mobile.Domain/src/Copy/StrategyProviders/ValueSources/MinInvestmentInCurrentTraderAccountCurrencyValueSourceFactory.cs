/*
 * Builds per-provider value sources that follow the minimum investment for whichever account is
 * selected. Each source subscribes to SelectedAccountChanged and starts a calculation through
 * IMinInvestmentService. It keeps only the result of the latest calculation and publishes it
 * through SetValue. Dispose unsubscribes and cancels any calculation still in flight.
 */
using System;
using System.Threading;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Copy.Conversions;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Copy.StrategyProviders.ValueSources
{
    /// <summary>
    /// The minimum investment into a strategy in the currency of the selected account; null until it is
    /// calculated, and recalculated (raising Invalidated) whenever another account is selected.
    /// </summary>
    public class MinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory : IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory
    {
        private readonly IMinInvestmentService _minInvestmentService;

        public MinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory(IMinInvestmentService minInvestmentService)
        {
            _minInvestmentService = minInvestmentService;
        }

        /// <summary>
        /// Returns a new source that starts calculating at once; the caller owns it and must
        /// dispose it to drop the event subscription.
        /// </summary>
        public IMinInvestmentInCurrentTraderAccountCurrencyValueSource Create(IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider)
        {
            return new MinInvestmentValueSource(strategyProvider, selectedAccountProvider, _minInvestmentService);
        }

        private sealed class MinInvestmentValueSource : AbstractValueSource<decimal?>, IMinInvestmentInCurrentTraderAccountCurrencyValueSource
        {
            private readonly IStrategyProvider _strategyProvider;
            private readonly ISelectedAccountProvider _selectedAccountProvider;
            private readonly IMinInvestmentService _minInvestmentService;
            /// <summary>
            /// Token source of the latest calculation; each Recalculate cancels the old one and
            /// replaces it.
            /// </summary>
            private CancellationTokenSource _calculation;
            private decimal? _value;

            public MinInvestmentValueSource(IStrategyProvider strategyProvider, ISelectedAccountProvider selectedAccountProvider,
                IMinInvestmentService minInvestmentService) : base(ThreadKind.Main)
            {
                _strategyProvider = strategyProvider;
                _selectedAccountProvider = selectedAccountProvider;
                _minInvestmentService = minInvestmentService;
                _selectedAccountProvider.SelectedAccountChanged += Recalculate;
                // Starts the first calculation here, so Value stays null until that calculation
                // completes, and it remains null if no account is selected.
                Recalculate();
            }

            public override decimal? Value => _value;

            private async void Recalculate()
            {
                // Cancels the previous calculation first. Until a new result arrives, Value keeps
                // the previous account's amount, except when no account is selected, where it
                // becomes null at once.
                _calculation?.Cancel();
                var account = _selectedAccountProvider.SelectedAccount;
                if (account == null)
                {
                    SetValue(null);
                    return;
                }

                // The local variable keeps this run's token source, so if a later Recalculate
                // replaces _calculation, this run sees its own source canceled and drops its
                // result.
                var calculation = _calculation = new CancellationTokenSource();
                try
                {
                    var value = await _minInvestmentService.CalculateMinInvestment(account, _strategyProvider, new PublicCancellationToken(calculation.Token));
                    // Guards against a stale result, such as account A's calculation finishing
                    // after account B was selected.
                    if (!calculation.IsCancellationRequested)
                        SetValue(value);
                }
                catch (OperationCanceledException)
                {
                }
            }

            private void SetValue(decimal? value)
            {
                _value = value;
                Invalidate();
            }

            public void Dispose()
            {
                _selectedAccountProvider.SelectedAccountChanged -= Recalculate;
                _calculation?.Cancel();
            }
        }
    }
}
