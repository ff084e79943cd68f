/*
 * Builds chart protection view models for pending orders. The chart-level dependencies are
 * injected once into the factory and handed unchanged to every
 * ChartPendingOrderProtectionViewModel it creates. The protection, the editable entry price and
 * the panel context come with each Create call, so one factory serves every pending order on the
 * chart.
 */
namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection;

using Core.Container;
using Core.Container.Attributes;
using Domain.Protection;
using Positions.EntryPrice;
using Context;
using Protection;
using Positions.Protection;

[Export(InstanceKind.Factory, ExportScope.Chart, typeof(IChartPendingOrderProtectionViewModelFactory))]
public class ChartPendingOrderProtectionViewModelFactory : IChartPendingOrderProtectionViewModelFactory
{
	private readonly IPendingOrderProtectionDetailsViewModelFactory _pendingOrderProtectionDetailsViewModelFactory;
	private readonly IPendingOrderProtectionIsValidValueSourceFactory _pendingOrderProtectionIsValidValueSourceFactory;
	private readonly IProtectionContextFactory _protectionContextFactory;
	/// <summary>
	/// Typed for any IProtection. It is passed where the view model expects a factory for
	/// IPendingOrderProtection, so one price value source factory serves both kinds.
	/// </summary>
	private readonly IFactory<IProtection, IProtectionPriceValueSource> _protectionPriceValueSourceFactory;
	private readonly IProtectionViewModelStateCalculator _protectionViewModelStateCalculator;

	public ChartPendingOrderProtectionViewModelFactory(IFactory<IProtection, IProtectionPriceValueSource> protectionPriceValueSourceFactory,
		IPendingOrderProtectionDetailsViewModelFactory pendingOrderProtectionDetailsViewModelFactory, IProtectionViewModelStateCalculator protectionViewModelStateCalculator, IPendingOrderProtectionIsValidValueSourceFactory pendingOrderProtectionIsValidValueSourceFactory, IProtectionContextFactory protectionContextFactory)
	{
		_protectionPriceValueSourceFactory = protectionPriceValueSourceFactory;
		_pendingOrderProtectionDetailsViewModelFactory = pendingOrderProtectionDetailsViewModelFactory;
		_protectionViewModelStateCalculator = protectionViewModelStateCalculator;
		_pendingOrderProtectionIsValidValueSourceFactory = pendingOrderProtectionIsValidValueSourceFactory;
		_protectionContextFactory = protectionContextFactory;
	}

	/// <summary>
	/// Each call returns a new view model that subscribes to the given protection and entry-price
	/// source. The caller owns it and must Dispose it to remove those subscriptions.
	/// </summary>
	public IChartProtectionViewModel Create(IPendingOrderProtection pendingOrderProtection, IEntryPriceValidatableValueSource entryPriceValidatableValueSource,
		IPanelContext panelContext)
	{
		return new ChartPendingOrderProtectionViewModel(pendingOrderProtection, entryPriceValidatableValueSource, panelContext, _protectionPriceValueSourceFactory,
			_pendingOrderProtectionDetailsViewModelFactory, _protectionViewModelStateCalculator, _pendingOrderProtectionIsValidValueSourceFactory, _protectionContextFactory);
	}
}
