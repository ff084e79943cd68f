/*
 * Answers limit checks from the groups of a main-thread indicator service, and shows a message box
 * when the limit is reached. CanAddIndicator combines the total count check with the panel check,
 * and the panel check applies only to indicators that are not overlays.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Chart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// A chart holds at most ChartConstants.MaxIndicatorsCount indicators in all, and at most
	/// MaxNonOverlayIndicatorsCount panels besides the main one; an overlay needs no new panel.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IIndicatorLimitService))]
	public sealed class IndicatorLimitService : IIndicatorLimitService
	{
		private readonly IDialogService _dialogService;

		public IndicatorLimitService(IDialogService dialogService)
		{
			_dialogService = dialogService;
		}

		public bool CanAddOneMoreIndicator(IMainThreadIndicatorService mainThreadIndicatorService)
		{
			// Indicators in every group count, the main group included. If the limit were 10 and
			// 10 were present, this would return false.
			return mainThreadIndicatorService.IndicatorGroups.Sum(group => group.Indicators.Count) < ChartConstants.MaxIndicatorsCount;
		}

		public bool CanAddIndicator(IMainThreadIndicatorService mainThreadIndicatorService, IndicatorMetadata metadata)
		{
			return CanAddOneMoreIndicator(mainThreadIndicatorService)
			       && (metadata.IsOverlay || CanAddIndicatorPanel(mainThreadIndicatorService));
		}

		public bool CanAddIndicatorPanel(IMainThreadIndicatorService mainThreadIndicatorService)
		{
			// The main group is left out because it draws into the main panel rather than a panel
			// of its own.
			return mainThreadIndicatorService.IndicatorGroups.Count(group => !group.IsMainGroup) < ChartConstants.MaxNonOverlayIndicatorsCount;
		}

		public Task ShowWarning()
		{
			// The limit fills both places, so for a limit of 10 the text reads the label followed
			// by ": 10/10". Only the total limit is shown, never the panel limit.
			var text = string.Format("{0}: {1}/{1}", MobileStrings.Indicators, ChartConstants.MaxIndicatorsCount);
			return _dialogService.ShowMessageBoxAsync(MobileStrings.AddIndicator, text, MobileStrings.OK, PublicCancellationToken.None);
		}
	}
}
