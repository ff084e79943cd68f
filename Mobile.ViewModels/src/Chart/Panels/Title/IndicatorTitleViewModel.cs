/*
 * Presents one indicator instance as a panel title: a short text made of the indicator's short
 * name and its formatted parameters, plus one value view model per indicator line. The constructor
 * builds the values once by pairing each line with its data series. The title is recomputed
 * whenever the instance's parameter values report an update. Dispose detaches that handler and
 * disposes the value view models.
 */
using System.Linq;
using Core.Tools.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.Title
{
	[UIThreadZone]
	public class IndicatorTitleViewModel : ViewModel, IIndicatorTitleViewModel
	{
		private readonly IIndicatorValueUIThreadViewModelFactory _indicatorValueUIThreadViewModelFactory;
		private readonly IPanelContext _panelContext;
		private readonly IParametersFormatter _parametersFormatter;
		private readonly IUIThreadIndicatorInstance _uiThreadIndicatorInstance;
		private string _title;

		public IndicatorTitleViewModel(
			IPanelContext panelContext,
			IUIThreadIndicatorInstance uiThreadIndicatorInstance,
			IParametersFormatter parametersFormatter,
			IIndicatorValueUIThreadViewModelFactory indicatorValueUIThreadViewModelFactory)
		{
			_panelContext = panelContext;
			_uiThreadIndicatorInstance = uiThreadIndicatorInstance;
			_parametersFormatter = parametersFormatter;
			_indicatorValueUIThreadViewModelFactory = indicatorValueUIThreadViewModelFactory;
			Values = _uiThreadIndicatorInstance
				.Lines
				.Select(CreateValueViewModel)
				.Cast<IPanelValueViewModel>()
				.ToArray();
			ColorsViewModel = panelContext.ChartContext.ColorsViewModel;
			_uiThreadIndicatorInstance.ParameterValues.Updated += OnParameterValuesChanged;
			UpdateTitle();
		}

		public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

		public string Title
		{
			get => _title;
			private set
			{
				// Equal strings are ignored, so a parameter update that leaves the formatted text
				// unchanged raises no notification.
				if (_title == value)
					return;

				_title = value;
				RaisePropertyChanged(nameof(Title));
			}
		}

		public IPanelValueViewModel[] Values { get; }

		private void OnParameterValuesChanged() => UpdateTitle();

		private void UpdateTitle()
		{
			Title = CalculateShortTitle();
		}

		private string CalculateShortTitle()
		{
			var shortName = _uiThreadIndicatorInstance.Settings.Metadata.ShortName;
			var shortParameters = _parametersFormatter.FormatShort(_uiThreadIndicatorInstance.ParameterValues);
			// A short name of MA with short parameters 14 gives the title "MA 14".
			return $"{shortName} {shortParameters}";
		}

		private IIndicatorValueUIThreadViewModel CreateValueViewModel(AlgoModel.UIThreadLine uiThreadLine)
		{
			// Single needs exactly one data series with the line's type; with none or several it
			// throws InvalidOperationException, and the constructor fails.
			var dataSeries = _uiThreadIndicatorInstance.DataSeries.Single(s => s.LineType == uiThreadLine.Type);
			return _indicatorValueUIThreadViewModelFactory.Create(uiThreadLine, dataSeries, _panelContext);
		}

		public void Dispose()
		{
			_uiThreadIndicatorInstance.ParameterValues.Updated -= OnParameterValuesChanged;
			Values.DisposeAllDisposable();
		}
	}
}
