/*
 * Tracks whether trend-bar requests for the chart's current symbol are hanging, and offers a
 * command that shows a warning dialog. HasHangingRequests is a calculated field that is refreshed
 * when the provider's readiness changes, when a status change names the current symbol's id, or
 * when the wrapper replaces its main-thread symbol. It reads MainThreadSymbol, and the UI-thread
 * companion creates and disposes it through the main-thread dispatcher. Dispose removes all three
 * subscriptions and disposes the command.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Chart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Chart.Warnings
{
	[Export(InstanceKind.PerDependency, "Chart", typeof(IMainThreadChartHangingRequestsWarningsViewModel))]
	public sealed class MainThreadChartHangingRequestsWarningsViewModel
		: ViewModel, IMainThreadChartHangingRequestsWarningsViewModel
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MainThreadChartHangingRequestsWarningsViewModel));

		private readonly IChartSymbolWrapper _chartContextSymbolWrapper;
		private readonly IDialogService _dialogService;
		private readonly IHangingTrendbarRequestsInfoProvider _hangingTrendbarRequestsInfoProvider;
		private readonly ICalculatedField<bool> _hasHangingRequestsField;

		public MainThreadChartHangingRequestsWarningsViewModel(IChartContext chartContext, IDialogService dialogService, IHangingTrendbarRequestsInfoProvider hangingTrendbarRequestsInfoProvider)
		{
			_dialogService = dialogService;
			_hangingTrendbarRequestsInfoProvider = hangingTrendbarRequestsInfoProvider;
			_chartContextSymbolWrapper = chartContext.SymbolWrapper;
			ShowHangingRequestsDialogCommand = new AsyncMobileRelayCommand(ShowHangingRequestsDialog);
			
			_hasHangingRequestsField = CalculatedFields.CreateCalculatedField(this, nameof(HasHangingRequests), CalculateHasHangingRequests);
			
			_hangingTrendbarRequestsInfoProvider.IsReadyChanged += OnHangingTrendBarRequestInfoProviderIsReadyChanged;
			_hangingTrendbarRequestsInfoProvider.StatusChanged += OnHangingRequestsStatusChanged;
			_chartContextSymbolWrapper.MainThreadReplaced += OnSymbolWrapperReplaced;
		}

		public bool HasHangingRequests => _hasHangingRequestsField.Value;
		
		public IMobileCommand ShowHangingRequestsDialogCommand { get; }

		private void OnSymbolWrapperReplaced()
		{
			_hasHangingRequestsField.Refresh();
		}

		private void OnHangingRequestsStatusChanged(long symbolId)
		{
			// Status changes for other symbols are ignored. With no current symbol the id is null,
			// the comparison is false, and nothing refreshes.
			if (symbolId == _chartContextSymbolWrapper.MainThreadSymbol?.Id)
			{
				_hasHangingRequestsField.Refresh();
			}
		}

		private void OnHangingTrendBarRequestInfoProviderIsReadyChanged()
		{
			_hasHangingRequestsField.Refresh();
		}

		private bool CalculateHasHangingRequests()
		{
			// Until the provider is ready it is not queried, and no hanging requests are reported.
			if (!_hangingTrendbarRequestsInfoProvider.IsReady)
			{
				return false;
			}
			
			// With no symbol the pattern match fails, giving false without calling
			// HasHangingRequests.
			return _chartContextSymbolWrapper.MainThreadSymbol?.Id is long symbolId
			       && _hangingTrendbarRequestsInfoProvider.HasHangingRequests(symbolId);
		}

		private async Task ShowHangingRequestsDialog()
		{
			DialogResult<DialogButton> result = await _dialogService.ShowDialogAsync(
				MobileStrings.MainThreadChartHangingRequestsWarning_Title,
				MobileStrings.MainThreadChartHangingRequestsWarning_FailedToLoadTrendbarsPleaseCheckYourInternetConnection,
				MobileStrings.MainThreadChartHangingRequestsWarning_SendTroubleshootingInfo,
				MobileStrings.OK);

			// Only a successful result with the first button, the send-troubleshooting option,
			// does anything: it writes an error-level log entry. OK or a failed dialog does
			// nothing.
			if (result.IsSuccess && result.Value == DialogButton.First)
			{
				_logger.Error("Troubleshooting information");
			}
		}

		public void Dispose()
		{
			_hangingTrendbarRequestsInfoProvider.IsReadyChanged -= OnHangingTrendBarRequestInfoProviderIsReadyChanged;
			_hangingTrendbarRequestsInfoProvider.StatusChanged -= OnHangingRequestsStatusChanged;
			_chartContextSymbolWrapper.MainThreadReplaced -= OnSymbolWrapperReplaced;
			((IDisposable)ShowHangingRequestsDialogCommand).Dispose();
		}
	}
}
