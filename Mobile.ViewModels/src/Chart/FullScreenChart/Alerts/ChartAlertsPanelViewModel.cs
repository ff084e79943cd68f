/*
 * Shows chart alerts as a transient panel. It subscribes to the message provider on construction
 * and hands each message to a singular async operation. That operation sets Title and Icon, makes
 * the panel visible, waits AlertHideTimeoutInMs and hides it again, and HideAlertCommand can hide
 * it early. Dispose releases the command and the operation and unsubscribes from the provider.
 */
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Async;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Alerts
{
	[Export(InstanceKind.Instance, typeof(IChartAlertsPanelViewModel))]
	public class ChartAlertsPanelViewModel : Mobile.ViewModels.Base.ViewModel, IChartAlertsPanelViewModel
	{
		/// <summary>
		/// Two seconds pass between showing an alert and hiding it automatically.
		/// </summary>
		public const int AlertHideTimeoutInMs = 2000;
		
		private readonly IChartAlertMessageProvider _chartAlertMessageProvider;
		private readonly IDelayService _delayService;
		private ChartAlertMessageIcon _icon;
		private bool _isVisible;
		private readonly ISingularAsyncOperation _singularAsyncOperation;
		private string _title;

		public ChartAlertsPanelViewModel(
			IThreadSafeChartContext threadSafeChartContext,
			IDelayService delayService,
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			IChartAlertMessageProvider chartAlertMessageProvider,
			ISingularAsyncOperationFactory singularAsyncOperationFactory)
		{
			_delayService = delayService;
			_chartAlertMessageProvider = chartAlertMessageProvider;
			
			_singularAsyncOperation = singularAsyncOperationFactory.Create(
				nameof(ChartAlertsPanelViewModel),
				ShowMessage
			);
			
			HideAlertCommand = mobileRelayCommandFactory.Create(
				() =>
				{
					IsVisible = false;
				});

			_chartAlertMessageProvider.MessageAdded += OnMessageAdded;
		}

		public string Title
		{
			get => _title;
			private set => SetProperty(ref _title, value);
		}
		
		public ChartAlertMessageIcon Icon
		{
			get => _icon;
			private set => SetProperty(ref _icon, value);
		}
		
		public IMobileCommand HideAlertCommand { get; }
		
		public bool IsVisible
		{
			get => _isVisible;
			private set => SetProperty(ref _isVisible, value);
		}

		private async Task ShowMessage(object parameter, IPublicCancellationToken token)
		{
			// The operation receives its argument as an object, so anything that is not an alert
			// message is ignored.
			if (parameter is not IChartAlertMessage message)
			{
				return;
			}
			
			// Title and Icon change before IsVisible so the panel never appears showing the
			// previous alert's content.
			Title = message.Title;
			Icon = message.Icon;
			IsVisible = true;

			await _delayService.Delay(AlertHideTimeoutInMs, token);

			IsVisible = false;
		}

		private void OnMessageAdded(IChartAlertMessage message)
		{
			_singularAsyncOperation.Start(message);
		}

		public void Dispose()
		{
			HideAlertCommand.Dispose();
			_singularAsyncOperation.Dispose();
			_chartAlertMessageProvider.MessageAdded -= OnMessageAdded;
		}
	}
}
