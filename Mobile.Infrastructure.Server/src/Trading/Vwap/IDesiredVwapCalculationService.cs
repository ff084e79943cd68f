namespace Mobile.Infrastructure.Server.Trading.Vwap
{
    /// <summary>
    /// Registered for the desired VWAP of close requests; no caller uses it (the close request sends the parameter's DesiredVwap as given).
    /// </summary>
    public interface IDesiredVwapCalculationService
    {
    }
}
