/*
 * Wraps one introduced trader for display. Login is copied once at construction, while the two USD
 * volume properties read from the stored trader through calculated fields. Dispose only marks the
 * instance as disposed.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Partner;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals
{
    [Export(InstanceKind.SingleInstancePerContainer, interfaceTypes: new[] {typeof(IReferralViewModel), typeof(ReferralViewModel)})]
    public class ReferralViewModel : ViewModel, IReferralViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ReferralViewModel");

        private readonly ICalculatedField<decimal> _groupMonthlyVolumeInUsd;
        private readonly ICalculatedField<decimal> _monthlyVolumeInUsd;
        private bool _disposed;

        public ReferralViewModel(IntroducedTrader trader)
        {
            // Login is a plain copy, so it does not follow later changes on the trader.
            Login = trader.Login;
            Trader = trader;

            // The lambda reads the Trader property, which is assigned just above.
            _monthlyVolumeInUsd = this.CreateCalculatedField(nameof(MonthlyVolumeInUsd),
                () => Trader.MonthlyVolumeInUsd);

            _groupMonthlyVolumeInUsd = this.CreateCalculatedField(nameof(GroupMonthlyVolumeInUsd),
                () => Trader.GroupMonthlyVolumeInUsd);
        }

        public IntroducedTrader Trader { get; }

        public int Login { get; }

        public decimal MonthlyVolumeInUsd => _monthlyVolumeInUsd.Value;

        public decimal GroupMonthlyVolumeInUsd => _groupMonthlyVolumeInUsd.Value;

        public void Dispose()
        {
            // A second Dispose call is logged as a development error and otherwise ignored; the
            // first call only sets the flag.
            if (_disposed)
            {
                _logger.DevError($"CTXM-9487 Double dispose is prohibited for {GetType().Name}");
                return;
            }

            _disposed = true;
        }
    }
}
