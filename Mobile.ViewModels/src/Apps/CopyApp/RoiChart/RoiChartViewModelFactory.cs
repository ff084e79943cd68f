/*
 * Registered as a singleton under the "Copy" key. It builds ROI chart view models for either a
 * follower or a strategy provider. A factory-of-factories turns the owner into its own ROI data
 * source factory, and a new one is made on every call. Follower charts always use the fixed
 * defaults from RoiChartConstants: one week for the plain chart and one month for the chart with
 * axes. Strategy-provider charts take the period from the caller. Only the with-axes variants
 * receive the X and Y axis factories.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;


namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    [Export(InstanceKind.Singleton, "Copy", typeof(IRoiChartViewModelFactory))]
    public class RoiChartViewModelFactory : IRoiChartViewModelFactory
    {
        private readonly IFactory<IAxisXViewModel> _axisXViewModelFactory;
        private readonly IFactory<string, IAxisYViewModel> _axisYViewModelFactory;
        /// <summary>
        /// Maps a follower to the data source factory that the chart view model uses to load that
        /// follower's ROI.
        /// </summary>
        private readonly IFactory<IFollower, IFollowerRoiDataSourceFactory> _followerRoiDataSourceFactoryFactory;
        private readonly IFactory<IRoiExtremumViewModel> _roiExtremumViewModelFactory;
        /// <summary>
        /// Maps a strategy provider to its own ROI data source factory; it plays the same role as
        /// the follower mapping.
        /// </summary>
        private readonly IFactory<IStrategyProvider, IStrategyProviderRoiDataSourceFactory> _strategyProviderRoiDataSourceFactoryFactory;


        public RoiChartViewModelFactory(IFactory<IRoiExtremumViewModel> roiExtremumViewModelFactory, IFactory<IAxisXViewModel> axisXViewModelFactory,
            IFactory<string, IAxisYViewModel> axisYViewModelFactory, IFactory<IFollower, IFollowerRoiDataSourceFactory> followerRoiDataSourceFactoryFactory,
            IFactory<IStrategyProvider, IStrategyProviderRoiDataSourceFactory> strategyProviderRoiDataSourceFactoryFactory)
        {
            _roiExtremumViewModelFactory = roiExtremumViewModelFactory;
            _axisXViewModelFactory = axisXViewModelFactory;
            _axisYViewModelFactory = axisYViewModelFactory;
            _followerRoiDataSourceFactoryFactory = followerRoiDataSourceFactoryFactory;
            _strategyProviderRoiDataSourceFactoryFactory = strategyProviderRoiDataSourceFactoryFactory;
        }


        #region IRoiChartViewModelFactory Members

        /// <summary>
        /// The plain follower chart always starts at the one-week default; the period can still be
        /// changed later through StrategyRoiPeriod.
        /// </summary>
        public IRoiChartViewModel CreateFollowerRoiChartViewModel(IFollower follower)
        {
            return new RoiChartViewModel(_followerRoiDataSourceFactoryFactory.Create(follower), RoiChartConstants.DefaultRoiChartStatisticPeriod, _roiExtremumViewModelFactory);
        }


        /// <summary>
        /// The follower chart with axes starts at the one-month default and also gets the axis view
        /// model factories.
        /// </summary>
        public IRoiChartWithAxesViewModel CreateFollowerRoiChartWithAxisViewModel(IFollower follower)
        {
            return new RoiChartWithAxesViewModel(_followerRoiDataSourceFactoryFactory.Create(follower), RoiChartConstants.DefaultExtendedRoiChartStatisticPeriod, _roiExtremumViewModelFactory, _axisXViewModelFactory, _axisYViewModelFactory);
        }

        /// <summary>
        /// The caller's period is passed straight through, so one strategy provider can have charts
        /// for different periods.
        /// </summary>
        public IRoiChartViewModel CreateStrategyProviderRoiChartViewModel(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod)
        {
            return new RoiChartViewModel(_strategyProviderRoiDataSourceFactoryFactory.Create(strategyProvider), strategyRoiPeriod, _roiExtremumViewModelFactory);
        }


        public IRoiChartWithAxesViewModel CreateStrategyProviderRoiChartWithAxisViewModel(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod)
        {
            return new RoiChartWithAxesViewModel(_strategyProviderRoiDataSourceFactoryFactory.Create(strategyProvider), strategyRoiPeriod, _roiExtremumViewModelFactory, _axisXViewModelFactory, _axisYViewModelFactory);
        }

        #endregion
    }
}
