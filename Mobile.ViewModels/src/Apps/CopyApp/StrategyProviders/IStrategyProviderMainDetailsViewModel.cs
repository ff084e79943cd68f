/*
 * Main details of a strategy provider for display: names, all-time return, nullable fee
 * percentages, a formatted commission rate, deposit and minimum-investment currencies, minimum
 * investment text, nullable leverage, and free, deleted and live flags.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
	public interface IStrategyProviderMainDetailsViewModel : IViewModel, INotifyPropertyChanged, IDisposable
	{
		bool IsLive { get; }

		string StrategyProviderName { get; }

		string UserNickname { get; }

		decimal ProviderAllTimeTwroi { get; }
		
		decimal? ManagementFeeInPercent { get; }
		
		string CommissionRateInUsdFormatted { get; }
		
		decimal? PerformanceFeeInPercent { get; }
		
		string DepositCurrency { get; }

		string MinInvestment { get; }

		string MinInvestmentCurrency { get; }

		bool IsFree { get; }

		bool IsDeleted { get; }

		decimal? Leverage { get; }
	}
}
