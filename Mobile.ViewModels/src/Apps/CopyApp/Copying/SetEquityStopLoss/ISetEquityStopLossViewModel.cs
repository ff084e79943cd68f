/*
 * Contract for the equity stop-loss screen: a settable equity level, optional minimum and maximum
 * bounds, currency name and digit-count sources for displaying amounts, and an apply command that
 * exposes its busy state. It also carries validation, navigation, title and analytics roles, and
 * is disposable.
 */
using System;
using Mobile.ViewModels.Base;
using Core.Binding.Core;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss
{
	public interface ISetEquityStopLossViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider, IViewModelWithValidation, IDisposable
	{
		decimal EquityLevel { get; set; }
		/// <summary>
		/// Both bounds are nullable, so either may be absent and readers must handle null before
		/// comparing against EquityLevel.
		/// </summary>
		decimal? MinEquityStopLoss { get; }
		decimal? MaxEquityStopLoss { get; }

		IAsyncMobileRelayCommandWithBusy ApplyCommand { get; }

		IThreadSafeValueSourceViewModel<string> CurrencyNameViewModel { get; }

		IValueSourceViewModel<int> CurrencyDigitsViewModel { get; }
	}
}
