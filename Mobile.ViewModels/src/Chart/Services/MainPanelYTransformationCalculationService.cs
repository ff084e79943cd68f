/*
 * Builds the Y transformation for the main panel. It asks the visible min/max provider for the
 * current range and hands that range, with the panel height in pixels, to the shared Y
 * transformation calculation service. The provider is created from the chart context and owned by
 * this instance, so Dispose releases it.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// Fits the visible range of the main panel into the panel's height.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IMainPanelYTransformationCalculationService))]
	public sealed class MainPanelYTransformationCalculationService : IMainPanelYTransformationCalculationService
	{
		private readonly IMainPanelVisibleMinMaxProvider _visibleMinMaxProvider;
		private readonly IYTransformationCalculationService _yTransformationCalculationService;

		public MainPanelYTransformationCalculationService(IChartContext chartContext,
			IFactory<IChartContext, IMainPanelVisibleMinMaxProvider> visibleMinMaxProviderFactory,
			IYTransformationCalculationService yTransformationCalculationService)
		{
			_visibleMinMaxProvider = visibleMinMaxProviderFactory.Create(chartContext);
			_yTransformationCalculationService = yTransformationCalculationService;
		}

		public IYTransformation Calculate(IMainPanelViewModel mainPanelViewModel, double heightInPixels)
		{
			// The range is null when neither visible bars nor spot prices give a value, and it is
			// passed on to the calculation service unchanged.
			return _yTransformationCalculationService.Calculate(_visibleMinMaxProvider.Calculate(), heightInPixels, 0d, 0d);
		}

		public void Dispose()
		{
			_visibleMinMaxProvider.Dispose();
		}
	}
}
