/*
 * Forwards every ITabletFullScreenChartContext member to one implementation chosen at
 * construction. When the device's app mode is TradeOne, that implementation is a
 * TabletFullScreenChartContext backed by the current watchlist symbol repository. In any other
 * mode, it is a DummyTabletFullScreenChartContext. Events use custom add and remove accessors, so
 * handlers attach directly to the chosen implementation.
 */
using Core.Container.Attributes;
using System;
using Core.Tools.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Symbols;
using Mobile.Domain.Watchlist;

namespace Mobile.ViewModels.Chart.Tablet
{
    [Export(InstanceKind.Default, typeof (ITabletFullScreenChartContext))]
    public sealed class TabletFullScreenChartContextProvider : ITabletFullScreenChartContext
    {
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContextImplementation;

        public TabletFullScreenChartContextProvider(IBuildConfiguration buildConfiguration,
            Lazy<ICurrentWatchlistSymbolRepository> currentWatchlistSymbolRepositoryLazy,
            IDeviceInfoProvider deviceInfoProvider)
        {
            // The lazy repository's Value is read only in the TradeOne branch, so other modes do
            // not force its creation here.
            if (deviceInfoProvider.AppMode != AppMode.TradeOne)
            {
                _tabletFullScreenChartContextImplementation = new DummyTabletFullScreenChartContext();
            }
            else
            {
                _tabletFullScreenChartContextImplementation = new TabletFullScreenChartContext(currentWatchlistSymbolRepositoryLazy.Value);
            }
        }

        #region ITabletFullScreenChartContext

        public void ChangeSymbol(ISymbol symbol)
        {
            _tabletFullScreenChartContextImplementation.ChangeSymbol(symbol);
        }

        /// <summary>
        /// Symbol and SelectedItem are read from the implementation on every access, not cached.
        /// </summary>
        public ISymbol Symbol => _tabletFullScreenChartContextImplementation.Symbol;

        public void SelectItem(ISymbol symbol, IDomainObjectWithId domainObject)
        {
            _tabletFullScreenChartContextImplementation.SelectItem(symbol, domainObject);
        }

        public IDomainObjectWithId SelectedItem =>
            _tabletFullScreenChartContextImplementation.SelectedItem;

        public void UnselectItemsFor(ISymbol symbol)
        {
            _tabletFullScreenChartContextImplementation.UnselectItemsFor(symbol);
        }

        /// <summary>
        /// Handlers are stored on the inner context; this wrapper keeps no handler list of its own.
        /// </summary>
        public event Action SymbolChanged
        {
            add { _tabletFullScreenChartContextImplementation.SymbolChanged += value; }
            remove { _tabletFullScreenChartContextImplementation.SymbolChanged -= value; }
        }

        public event Action SelectedItemChanged
        {
            add { _tabletFullScreenChartContextImplementation.SelectedItemChanged += value; }
            remove { _tabletFullScreenChartContextImplementation.SelectedItemChanged -= value; }
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Disposal is passed to the chosen implementation through the DisposeIfDisposable
            // extension.
            _tabletFullScreenChartContextImplementation.DisposeIfDisposable();
        }

        #endregion
    }
}
