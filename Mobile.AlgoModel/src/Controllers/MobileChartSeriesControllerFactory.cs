namespace Mobile.AlgoModel.Controllers
{
    /// <summary>
    /// Registered in the container; no code resolves it or calls a member of it.
    /// </summary>
    public interface IMobileChartSeriesControllerFactory
    {
    }

    public sealed class MobileChartSeriesControllerFactory : IMobileChartSeriesControllerFactory
    {
    }
}
