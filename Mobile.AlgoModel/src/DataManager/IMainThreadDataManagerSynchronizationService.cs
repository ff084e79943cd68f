namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// Registered in the container; no code resolves it or calls a member of it.
    /// </summary>
    public interface IMainThreadDataManagerSynchronizationService
    {
    }

    public sealed class MainThreadDataManagerSynchronizationService : IMainThreadDataManagerSynchronizationService
    {
    }
}
