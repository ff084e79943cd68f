/*
 * Unrealized profit and loss breakdown for a copy position as preformatted strings: swap, broker,
 * follower and partner commissions, gross and net profit, and a swaps title.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Positions.Details.UnrealizedProfitAndLoss
{
	public interface ICIdPositionDetailsUnrealizedPnLViewModel : IViewModel, INotifyPropertyChanged, IDisposable
	{
		string Swap { get; }

		string BrokerCommission { get; }

		string FollowerCommission { get; }

		string PartnerCommission { get; }

		string GrossProfit { get; }

		string NetProfit { get; }

		string UnrealizedSwapsTitle { get; }
	}
}
