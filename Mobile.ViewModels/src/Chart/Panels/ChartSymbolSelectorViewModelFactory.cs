/*
 * Registers one shared factory that builds a symbol selector view model for a given chart context
 * and hands each selector the relay command factory it received at construction.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels
{
    [Export(InstanceKind.Singleton, typeof(IChartSymbolSelectorViewModelFactory))]
    public class ChartSymbolSelectorViewModelFactory : IChartSymbolSelectorViewModelFactory
    {
        private readonly ViewModels.Commands.IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public ChartSymbolSelectorViewModelFactory(ViewModels.Commands.IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }
        
        /// <summary>
        /// A new selector is created for each chart context, and the caller must dispose it.
        /// </summary>
        public IChartSymbolSelectorViewModel Create(IChartContext chartContext)
        {
            // Nothing is cached, so two calls with the same context yield two separate selectors.
            return new ChartSymbolSelectorViewModel(chartContext, _mobileRelayCommandFactory);
        }
    }
}
