/*
 * Computes the realized bonus over all bonus transactions and signals when it may have changed.
 * The constructor hooks item and readiness changes, both of which just raise RealizedBonusChanged,
 * and Dispose unhooks them. The total is recomputed on every call.
 */
using System;
using System.Linq;
using Core.Tools.Extensions;

namespace Mobile.Domain.Bonuses
{
    public sealed class RealizedBonusProvider : IRealizedBonusProvider, IDisposable
    {
        private readonly IBonusTransactionRepository _bonusTransactionRepository;

        public RealizedBonusProvider(IBonusTransactionRepository bonusTransactionRepository)
        {
            _bonusTransactionRepository = bonusTransactionRepository;
            _bonusTransactionRepository.Items.Changed += OnChanged;
            _bonusTransactionRepository.IsReadyChanged += OnChanged;
        }

        public event Action RealizedBonusChanged;

        public decimal CalculateRealizedBonus()
        {
            // BonusToBalance adds Value, BalanceToBonus subtracts it and other types add 0.
            // Transfers of 100 in and 30 back plus a deposit of 50 give 70; no items give 0.
            return _bonusTransactionRepository.Items.Sum(transaction =>
                transaction.BonusType == BonusType.BonusToBalance ? transaction.Value
                : transaction.BonusType == BonusType.BalanceToBonus ? -transaction.Value
                : 0m);
        }

        private void OnChanged()
        {
            RealizedBonusChanged.Raise();
        }

        public void Dispose()
        {
            _bonusTransactionRepository.Items.Changed -= OnChanged;
            _bonusTransactionRepository.IsReadyChanged -= OnChanged;
        }
    }
}
