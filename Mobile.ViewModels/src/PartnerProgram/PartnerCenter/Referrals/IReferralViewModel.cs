/*
 * A change-notifying, disposable row for one introduced trader, exposing the domain trader plus a
 * login and two monthly USD volumes.
 */
using System;
using System.ComponentModel;

using Mobile.Domain.Partner;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals
{
    public interface IReferralViewModel : INotifyPropertyChanged,
                                          IDisposable
    {
        IntroducedTrader Trader { get; }

        int Login { get; }

        decimal MonthlyVolumeInUsd { get; }

        decimal GroupMonthlyVolumeInUsd { get; }
    }
}
