/*
 * Produces the market snapshot values for the spot-prices title: one view model per bar component,
 * in the fixed order open, high, low, close, tick volume. Each call builds five new view models
 * bound to the given panel, all sharing the injected colour source factory. The caller owns and
 * disposes them.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Title.CurrentBar;

namespace Mobile.ViewModels.Chart.Panels.Title
{
	[Export(InstanceKind.SingleInstance, typeof(IMarketSnapshotValuesFactory))]
	public class MarketSnapshotValuesFactory : IMarketSnapshotValuesFactory
	{
		private readonly IMarketSnapshotColorUIThreadValueSourceFactory _marketSnapshotColorValueSourceFactory;

		public MarketSnapshotValuesFactory(IMarketSnapshotColorUIThreadValueSourceFactory marketSnapshotColorValueSourceFactory)
		{
			_marketSnapshotColorValueSourceFactory = marketSnapshotColorValueSourceFactory;
		}

		public IMarketSnapshotValueUIThreadViewModel[] Create(IPanelContext panelContext)
		{
			IMarketSnapshotValueUIThreadViewModel CreateComponent(BarComponent barComponent) =>
				new MarketSnapshotValueUIThreadViewModel(barComponent, panelContext, _marketSnapshotColorValueSourceFactory);

			return new[]
			{
				CreateComponent(BarComponent.Open),
				CreateComponent(BarComponent.High),
				CreateComponent(BarComponent.Low),
				CreateComponent(BarComponent.Close),
				CreateComponent(BarComponent.TickVolume)
			};
		}
	}
}
