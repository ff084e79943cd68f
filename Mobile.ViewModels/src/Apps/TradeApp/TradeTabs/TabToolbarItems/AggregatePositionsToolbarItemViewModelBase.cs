/*
 * Toolbar item bound to the aggregated-position mode service. Its visibility is a calculated field
 * that is true when the service's current mode equals the mode given to the constructor. The field
 * is recomputed on each Changed event from the service. The command always asks the service for
 * the opposite of that fixed mode and never reads the current mode. Dispose detaches from Changed
 * and disposes the command.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Persistence;

using MobileStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    public abstract class AggregatePositionsToolbarItemViewModelBase : ViewModel, IToolbarItemViewModel
    {
        /// <summary>
        /// The mode this item is visible in. It is fixed for the item's lifetime and drives both
        /// the visibility test and the mode that Switch requests.
        /// </summary>
        private readonly bool _aggregatedModeEnabled;
        private readonly ICalculatedField<bool> _isVisible;
        private readonly IMobileAggregatedPositionModeService _mobileAggregatedPositionModeService;

        public abstract TabToolbarItemKind Kind { get; }

        protected AggregatePositionsToolbarItemViewModelBase(bool aggregatedModeEnabled,
            IMobileAggregatedPositionModeService mobileAggregatedPositionModeService)
        {
            _aggregatedModeEnabled = aggregatedModeEnabled;
            _mobileAggregatedPositionModeService = mobileAggregatedPositionModeService;

            // The calculated field is not recomputed on its own. It only updates when Refresh is
            // called from the Changed handler.
            _isVisible = this.CreateCalculatedField("IsVisible",
                () => _mobileAggregatedPositionModeService.IsAggregatedModeEnabled == _aggregatedModeEnabled);

            // The subscription keeps this item reachable from the service until Dispose removes
            // it.
            _mobileAggregatedPositionModeService.Changed += OnMobileAggregatedPositionModeServiceChanged;

            Command = new MobileRelayCommand(Switch);
        }

        public bool IsVisible => _isVisible.Value;

        public IMobileCommand Command { get; }

        public string Title => MobileStrings.Aggregate;

        private void OnMobileAggregatedPositionModeServiceChanged(bool isAggregatedModeEnabled)
        {
            // The event argument is ignored, because the field reads IsAggregatedModeEnabled again
            // when refreshed.
            _isVisible.Refresh();
        }

        private void Switch()
        {
            // This requests the negation of the constructor flag, not of the service's current
            // state. With a flag of true it always sets false, and the Changed handler then hides
            // this item.
            _mobileAggregatedPositionModeService.SetAggregationMode(!_aggregatedModeEnabled);
        }

        public void Dispose()
        {
            _mobileAggregatedPositionModeService.Changed -= OnMobileAggregatedPositionModeServiceChanged;
            Command?.Dispose();
        }
    }
}
