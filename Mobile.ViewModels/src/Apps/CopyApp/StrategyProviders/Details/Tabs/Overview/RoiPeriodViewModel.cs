using Core.Binding.Core;
using Mobile.Domain.Context;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// One ROI period entry; selecting it sets the shared context, and IsSelected follows the context.
    /// </summary>
    public class RoiPeriodViewModel : ViewModel, IRoiPeriodViewModel
    {
        private readonly IContext<StrategyRoiPeriod> _selectedRoiPeriodContext;

        public RoiPeriodViewModel(StrategyRoiPeriod period, IContext<StrategyRoiPeriod> selectedRoiPeriodContext,
                                  IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            Period = period;
            _selectedRoiPeriodContext = selectedRoiPeriodContext;
            SelectCommand = mobileRelayCommandFactory.Create(() => _selectedRoiPeriodContext.Value = Period);
            _selectedRoiPeriodContext.ValueChanged += () => RaisePropertyChanged(nameof(IsSelected));
        }

        public StrategyRoiPeriod Period { get; }

        public string Title => Period.ToShortDisplayName();

        public IMobileCommand SelectCommand { get; }

        /// <summary>
        /// The row that names the chart's period: a copying's chart starts on one month and a provider's on the filter's
        /// thirty days, both the list's "1M".
        /// </summary>
        public bool IsSelected => _selectedRoiPeriodContext.Value.ToShortDisplayName() == Title;
    }
}
