using System;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// The index of the chart's newest bar, or null while there are no bars; Changed is raised
	/// when a bar is appended or the series are replaced and the index moves.
	/// </summary>
	public sealed class CurrentBarUIThreadService : ICurrentBarUIThreadService
	{
		private IChartContext _chartContext;

		public int? Index { get; private set; }

		public event Action Changed;

		public void Initialize(IChartContext chartContext)
		{
			_chartContext = chartContext;
			_chartContext.UIThreadDataManager.AllDataSeriesChanged += Update;
			_chartContext.UIThreadDataManager.SingleItemChanged += OnSingleItemChanged;
			Update();
		}

		private void OnSingleItemChanged(SingleItemChangedEventArgs args)
		{
			Update();
		}

		private void Update()
		{
			var recordCount = _chartContext.UIThreadDataManager.RecordCount;
			int? index = recordCount > 0 ? recordCount - 1 : (int?)null;
			if (index == Index)
			{
				return;
			}
			Index = index;
			Changed?.Invoke();
		}

		public void Dispose()
		{
			if (_chartContext == null)
			{
				return;
			}
			_chartContext.UIThreadDataManager.AllDataSeriesChanged -= Update;
			_chartContext.UIThreadDataManager.SingleItemChanged -= OnSingleItemChanged;
			_chartContext = null;
		}
	}
}
