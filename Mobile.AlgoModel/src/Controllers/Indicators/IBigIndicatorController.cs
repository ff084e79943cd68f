using System;

namespace Mobile.AlgoModel.Controllers.Indicators
{
    /// <summary>
    /// Runs one indicator instance for the main thread, from creation until disposed.
    /// </summary>
    public interface IBigIndicatorController : IDisposable
    {
    }
}
