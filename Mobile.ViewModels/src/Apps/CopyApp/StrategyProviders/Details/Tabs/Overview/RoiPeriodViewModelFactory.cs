/*
 * Creates RoiPeriodViewModel instances for single ROI periods, handing each one the command
 * factory this factory was given.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public class RoiPeriodViewModelFactory : IRoiPeriodViewModelFactory
    {
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public RoiPeriodViewModelFactory(IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        /// <summary>
        /// The selection context is passed through as given, so view models created with one
        /// context share that selection.
        /// </summary>
        public IRoiPeriodViewModel Create(StrategyRoiPeriod period, IContext<StrategyRoiPeriod> selectedRoiPeriodContext)
        {
            return new RoiPeriodViewModel(period, selectedRoiPeriodContext, _mobileRelayCommandFactory);
        }
    }
}
