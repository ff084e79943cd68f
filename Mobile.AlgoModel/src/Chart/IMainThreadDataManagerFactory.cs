/*
 * Creates main-thread data managers; the synchronization container calls it at most once per
 * container.
 */
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart
{
    public interface IMainThreadDataManagerFactory
    {
        IMainThreadDataManager Create();
    }
}
