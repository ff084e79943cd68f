using System.Threading.Tasks;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Awaiting with ConfigureAwait(false) would let follow-up code leave the UI thread.
    /// </summary>
    public interface IChartViewModelFactory
    {
        /// <summary>
        /// CreateAsyncInUiThread and Initialization must be run in main thread to avoid crossthreading inconsistent states
        /// </summary>
        Task<IChartViewModel> CreateAsyncInUiThread(ChartViewModelFactoryParameters chartViewModelFactoryParameters);
    }
}
