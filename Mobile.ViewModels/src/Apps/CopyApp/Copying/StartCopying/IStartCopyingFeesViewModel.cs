/*
 * Read-only, preformatted fee strings for the start-copying screen covering minimum investment,
 * performance fee, management fee and commission rate, with property-change notification.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
	public interface IStartCopyingFeesViewModel : IViewModel, INotifyPropertyChanged, IDisposable
	{
		string MinInvestmentString { get; }

		string PerformanceFeeString { get; }

		string ManagementFeeString { get; }

		string CommissionRateString { get; }
	}
}
