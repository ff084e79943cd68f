using System;

namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// Creates, on the main thread, the data manager that a UI-thread data manager copies from.
    /// </summary>
    public interface IUIThreadDataManagerSynchronizationContainer : IDisposable
    {
        event Action<IMainThreadDataManager> MainThreadValueCreated;

        void CreateMainThreadValue();
    }
}
