/*
 * Creates empty UI-thread data managers; the shown factory returns a new one each call.
 */
namespace Mobile.AlgoModel.DataManager
{
    public interface IUIThreadDataManagerFactory
    {
        IUIThreadDataManager Create();
    }
}
