using System;

namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// Copies one main-thread series into its UI-thread twin until disposed.
    /// </summary>
    public interface ISingleDataSeriesSynchronizationService : IDisposable
    {
    }
}
