/*
 * Creates indicator title view models for a given panel and indicator instance, passing along the
 * parameters formatter and value view-model factory that the container supplies once. Each call
 * returns a new instance that the caller owns and must dispose, because the title subscribes to
 * parameter updates.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.Title
{
	[Export(InstanceKind.SingleInstance, "Chart", typeof(IIndicatorTitleViewModelFactory))]
	public class IndicatorTitleViewModelFactory : IIndicatorTitleViewModelFactory
	{
		private readonly IIndicatorValueUIThreadViewModelFactory _indicatorValueUIThreadViewModelFactory;
		private readonly IParametersFormatter _parametersFormatter;

		public IndicatorTitleViewModelFactory(
			IParametersFormatter parametersFormatter,
			IIndicatorValueUIThreadViewModelFactory indicatorValueUIThreadViewModelFactory)
		{
			_parametersFormatter = parametersFormatter;
			_indicatorValueUIThreadViewModelFactory = indicatorValueUIThreadViewModelFactory;
		}

		public IIndicatorTitleViewModel Create(IPanelContext panelContext, IUIThreadIndicatorInstance uiThreadIndicatorInstance) =>
			new IndicatorTitleViewModel(
				panelContext,
				uiThreadIndicatorInstance,
				_parametersFormatter,
				_indicatorValueUIThreadViewModelFactory);
	}
}
