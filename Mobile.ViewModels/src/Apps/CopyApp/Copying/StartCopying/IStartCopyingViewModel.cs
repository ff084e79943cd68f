/*
 * Main contract of the start-copying screen. The user edits Amount, while the view reads the
 * selected account's deposit currency, available funds and minimum investment, using AssetDigits
 * for precision. Fees, warnings, errors, the provider title and the account selector are separate
 * child view models. Commands start copying, show the EULA and show amount info, and IsInitialized
 * reports whether the screen's data is ready.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Core.Binding.Core;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
	public interface IStartCopyingViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider, INotifyPropertyChanged, IViewModelWithValidation, IDisposable
	{
		bool IsInitialized { get; }

		decimal Amount { get; set; }

		int AssetDigits { get; }

		/// <summary>
		/// Nullable, so the minimum investment and available funds may be absent; code comparing
		/// Amount with them must handle null.
		/// </summary>
		decimal? MinInvestmentInAccountCurrency { get; }

		decimal? AvailableFunds { get; }

		string SelectedAccountDepositCurrency { get; }

		string StickyButtonTitle { get; }

		string AvailableFundsFormatted { get; }

		IStartCopyingFeesViewModel FeesViewModel { get; }

		IStartCopyingWarningsViewModel WarningsViewModel { get; }

		IStartCopyingErrorsViewModel ErrorsViewModel { get; }

		IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }

		IMobileCommand StartCopyingCommand { get; }

		IMobileCommand ShowEulaCommand { get; }

		IMobileCommand ShowAmountInfoCommand { get; }

		IAccountSelectorViewModel AccountSelectorViewModel { get; }
	}
}
