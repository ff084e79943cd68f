/*
 * Returns a new, empty UIThreadDataManager on each call; the factory itself is one shared
 * instance.
 */
using Core.Container.Attributes;

namespace Mobile.AlgoModel.DataManager
{
    [Export(InstanceKind.SingleInstance, typeof(IUIThreadDataManagerFactory))]
    public class UIThreadDataManagerFactory : IUIThreadDataManagerFactory
    {
        public IUIThreadDataManager Create()
        {
            return new UIThreadDataManager();
        }
    }
}
