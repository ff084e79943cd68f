/*
 * Provides the spot-prices title row: an empty title text, the chart's colour view model and the
 * market snapshot values for the panel. It asserts that it is built on the UI thread. It never
 * raises PropertyChanged, because nothing changes after construction. Dispose disposes the values
 * it created.
 */
using System.ComponentModel;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Colors;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Panels.Title
{
	[UIThreadZone]
	[Export(InstanceKind.SingleInstancePerResolve, "Chart", typeof(ISpotPricesTitleViewModel))]
    public class SpotPricesTitleViewModel : ISpotPricesTitleViewModel
	{
        public SpotPricesTitleViewModel(
            IPanelContext panelContext,
            IBrokerSpecificColorsConfiguration brokerSpecificColorsConfiguration,
            IMarketSnapshotValuesFactory marketSnapshotValuesFactory)
        {
            ThreadAssert.IsUI();
            ColorsViewModel = panelContext.ChartContext.ColorsViewModel;
            // Converts the snapshot array to the value interface so it fits the shared Values
            // contract.
            Values = marketSnapshotValuesFactory.Create(panelContext).ToArray<IPanelValueViewModel>();
        }

        public string Title => "";

		public IPanelValueViewModel[] Values { get; }

		public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        public event PropertyChangedEventHandler PropertyChanged;

		public void Dispose()
		{
            Values.DisposeAllDisposable();
		}
	}
}
