/*
 * Produces a follower's equity as display text, prefixed with the deposit currency of the
 * follower's parent trader account. It wraps a raw equity value source from the factory and looks
 * up the parent account once the repository is ready. Changes to the raw value and updates to the
 * account both invalidate this source. The value stays null until both are known. Dispose removes
 * all subscriptions and disposes the raw source.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Extensions;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;
using Core.Tools.Threading;

namespace Mobile.Infrastructure.Copy.Followers.Equity
{
    public class FollowerFormattedEquityValueSource : AbstractValueSource<string?>, IFollowerFormattedEquityValueSource
    {
        private readonly IFollower _follower;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IParentAccountsRepository _parentAccountsRepository;
        /// <summary>
        /// Null until the parent account is found. Once set, it is never replaced.
        /// </summary>
        private Domain.CId.Account.ICIdTraderAccount? _cIdTraderAccount;

        public FollowerFormattedEquityValueSource(IFollower follower,
            IFollowerEquityValueSourceFactory followerEquityValueSourceFactory,
            IParentAccountsRepository parentAccountsRepository,
            IMoneyFormatter moneyFormatter) : base(ThreadKind.Main)
        {
            _follower = follower;
            _parentAccountsRepository = parentAccountsRepository;
            // This instance owns the raw source and disposes it in Dispose.
            RawValueSource = followerEquityValueSourceFactory.Create(follower);
            _moneyFormatter = moneyFormatter;

            _parentAccountsRepository.IsReadyChanged += TryFetchParentAccount;
            RawValueSource.Invalidated += Invalidate;
            // First attempt, in case the repository is already ready; later attempts come from
            // IsReadyChanged.
            TryFetchParentAccount();
        }

        public IFollowerEquityValueSource RawValueSource { get; }

        /// <summary>
        /// Computed on every read, not cached. With currency "EUR", 2 digits and raw equity 1234.5,
        /// it returns "EUR", a space, then the formatter's output for 1234.5 at 2 digits.
        /// </summary>
        public override string? Value
        {
            get
            {
                if (_cIdTraderAccount == null || !RawValueSource.Value.HasValue)
                {
                    return null;
                }

                var formattedEquityString = _moneyFormatter.FormatWithPrecision(RawValueSource.Value.Value, _cIdTraderAccount.DepositCurrencyDigits);

                return _cIdTraderAccount.DepositCurrency + " " + formattedEquityString;
            }
        }

        private void TryFetchParentAccount()
        {
            // Returning once the account is set keeps the Updated handler from being attached more
            // than once. Returning while the repository is not ready defers the lookup.
            if (_cIdTraderAccount != null || _parentAccountsRepository.IsNotReady())
            {
                return;
            }

            _cIdTraderAccount = _parentAccountsRepository.FindParentAccount(_follower);

            // The account was not found, so the field stays null and the lookup is tried again on
            // the next IsReadyChanged.
            if (_cIdTraderAccount == null)
            {
                return;
            }

            _cIdTraderAccount.Updated += Invalidate;
            Invalidate();
        }

        /// <summary>
        /// Undoes every subscription made in the constructor and lookup, then disposes the owned
        /// raw source.
        /// </summary>
        public void Dispose()
        {
            if (_cIdTraderAccount != null)
            {
                _cIdTraderAccount.Updated -= Invalidate;
            }

            _parentAccountsRepository.IsReadyChanged -= TryFetchParentAccount;
            RawValueSource.Invalidated -= Invalidate;

            RawValueSource.Dispose();
        }
    }
}
