using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// Keeps the first visible bar in view while the history is replaced: before the change the
	/// open time of that bar is remembered (unless the chart sits at the right edge, which it then
	/// keeps anyway); afterwards the view starts again at the first bar opened at or after it.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IKeepStartTimeUIThreadService))]
	public sealed class KeepStartTimeUIThreadService : IKeepStartTimeUIThreadService
	{
		private readonly IPanelViewModel _panelViewModel;
		private DateTime? _startTime;
		private double _offsetPixels;

		public KeepStartTimeUIThreadService(IPanelViewModel panelViewModel)
		{
			_panelViewModel = panelViewModel;
		}

		public void RememberStartTimeIfNeeded()
		{
			var chartContext = _panelViewModel.ChartContext;
			var viewPort = chartContext.ViewPort;
			var index = viewPort.XCoordinate.Index;
			if (viewPort.AtTheRightestPosition || index < 0 || index >= chartContext.UIThreadDataManager.RecordCount)
			{
				_startTime = null;
				return;
			}
			_startTime = chartContext.UIThreadDataManager.OpenTime[index];
			_offsetPixels = viewPort.XCoordinate.OffsetPixels;
		}

		public bool TryToRestoreStartTime()
		{
			if (!_startTime.HasValue)
			{
				return false;
			}
			var startTime = _startTime.Value;
			_startTime = null;
			var dataManager = _panelViewModel.ChartContext.UIThreadDataManager;
			for (var index = 0; index < dataManager.RecordCount; index++)
			{
				if (dataManager.OpenTime[index] >= startTime)
				{
					_panelViewModel.ChangePosition(new ChartXCoordinate(index, _offsetPixels), CoercionMode.Default);
					return true;
				}
			}
			return false;
		}
	}
}
