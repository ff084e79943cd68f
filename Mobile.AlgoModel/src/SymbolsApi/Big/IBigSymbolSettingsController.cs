using System;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    /// <summary>
    /// Answers the indicator side's symbol info requests.
    /// </summary>
    public interface IBigSymbolSettingsController : IDisposable
    {
    }
}
