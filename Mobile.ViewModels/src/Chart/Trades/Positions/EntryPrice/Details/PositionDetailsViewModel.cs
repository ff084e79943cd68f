/*
 * Chart position details view model that adds an IsExpanded flag to the shared details base. The
 * flag is true while the chart's selected price-scrollable item is this view model's position. It
 * is recalculated each time that selection changes on the main thread. The constructor subscribes
 * to the selection context, and Dispose unsubscribes before letting the base dispose the rest.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Instrumentation.Threading;
namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    [Export(InstanceKind.SingleInstancePerDependency, "Chart", typeof(IPositionDetailsViewModel))]
    public class PositionDetailsViewModel : PositionDetailsViewModelBase, IPositionDetailsViewModel
    {
        public PositionDetailsViewModel(IPosition position, IPanelContext panelContext,
            IPipsFormatService pipsFormatService,
            IFormattedPositionSizeValueSourceFactory formattedPositionSizeValueSourceFactory,
            IProfitFormattedWithPrefixValueSourceFactory profitFormattedWithPrefixValueSourceFactory) : base(position,
            pipsFormatService, formattedPositionSizeValueSourceFactory, profitFormattedWithPrefixValueSourceFactory)
        {
            _chartContext = panelContext.ChartContext;
            // The field is created before the subscription below, so a selection change cannot
            // call Refresh on a field that does not exist yet.
            _isExpandedField = CalculatedFields.CreateCalculatedField(this, nameof(IsExpanded),
                CalculateIsExpanded);
            _chartContext.ThreadSafeChartContext.SelectedPriceScrollableItemContext.ChangedInMainThread +=
                OnSelectedPriceScrollableItemChanged;
        }

        public bool IsExpanded => _isExpandedField.Value;

        private bool CalculateIsExpanded()
        {
            // Reads the main-thread value, so this must run on the main thread. With no selection,
            // the selected value differs from Position and the panel stays collapsed.
            return _chartContext.ThreadSafeChartContext.SelectedPriceScrollableItemContext.MainThreadValue ==
                   Position;
        }

        private void OnSelectedPriceScrollableItemChanged()
        {
            // Refresh recomputes the flag from the current selection. The event carries no value.
            _isExpandedField.Refresh();
        }

        public override void Dispose()
        {
            _chartContext.ThreadSafeChartContext.SelectedPriceScrollableItemContext.ChangedInMainThread -=
                OnSelectedPriceScrollableItemChanged;
            base.Dispose();
        }

        private readonly IChartContext _chartContext;
        private readonly ICalculatedField<bool> _isExpandedField;
    }
}
