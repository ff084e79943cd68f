/*
 * Registered as a single shared instance, it hands out a new, separate MainThreadDataManager on
 * every Create call.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart
{
    [Export(InstanceKind.SingleInstance, typeof(IMainThreadDataManagerFactory))]
    public class MainThreadDataManagerFactory : IMainThreadDataManagerFactory
    {
        public IMainThreadDataManager Create()
        {
            return new MainThreadDataManager();
        }
    }
}
