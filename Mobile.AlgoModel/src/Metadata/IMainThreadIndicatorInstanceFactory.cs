/*
 * Builds a main-thread indicator instance from one parameters object.
 */
using Mobile.AlgoModel.Indicators;

namespace Mobile.AlgoModel.Metadata
{
    public interface IMainThreadIndicatorInstanceFactory
    {
        IMainThreadIndicatorInstance Create(MainThreadIndicatorInstanceParameters parameters);
    }
}
