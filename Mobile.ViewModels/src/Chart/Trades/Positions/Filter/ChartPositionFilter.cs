/*
 * Decides which positions a chart shows and signals when that decision may have changed. If the
 * chart context has a PositionId, only the position with that id matches. Otherwise a position
 * matches when it is the selected price-scrollable item, or when the boolean positions option is
 * on and its SymbolName equals the chart's. Changed is raised after either the option or the
 * selection changes on the main thread, and Dispose removes both subscriptions.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Context;
using System;

namespace Mobile.ViewModels.Chart.Trades.Positions.Filter
{
    public sealed class ChartPositionFilter : IChartPositionFilter
	{
		public ChartPositionFilter(IChartContext chartContext)
		{
			_chartContext = chartContext;
			_selectedPriceScrollableItemContext = _chartContext.ThreadSafeChartContext.SelectedPriceScrollableItemContext; 
			_chartOptionContext = _chartContext.ThreadSafeChartContext.ChartPositionsOptionContext;
			_chartOptionContext.ChangedInMainThread += RaiseChanged;
			_selectedPriceScrollableItemContext.ChangedInMainThread += RaiseChanged;
		}

        public bool MatchesTheFilter(IPosition position)
        {
            // Example: PositionId null and option false means only the selected item matches. With
            // the option true, every position on the chart's symbol matches as well. A set
            // PositionId ignores both the selection and the option.
            return (_chartContext.PositionId != null) ? position.Id == _chartContext.PositionId
                : position == _selectedPriceScrollableItemContext.MainThreadValue || _chartOptionContext.MainThreadValue && position.SymbolName == _chartContext.SymbolName;  
        }

        public event Action Changed;

        public void Dispose()
        {
            _chartOptionContext.ChangedInMainThread -= RaiseChanged;
            _selectedPriceScrollableItemContext.ChangedInMainThread -= RaiseChanged;
        }

        private void RaiseChanged()
        {
            // Changed carries no data, so listeners must call MatchesTheFilter again for each
            // position.
            Changed.Raise();
        }

        private readonly IChartContext _chartContext;

        private readonly IThreadSafeContext<bool> _chartOptionContext;
        
        private readonly IThreadSafeNullableContext<IDomainObjectWithId> _selectedPriceScrollableItemContext;
    }
}
