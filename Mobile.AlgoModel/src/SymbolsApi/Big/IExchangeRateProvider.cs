namespace Mobile.AlgoModel.SymbolsApi.Big
{
    /// <summary>
    /// Handed out with a symbol's settings; the indicator side reads no member of it yet.
    /// </summary>
    public interface IExchangeRateProvider
    {
    }
}
