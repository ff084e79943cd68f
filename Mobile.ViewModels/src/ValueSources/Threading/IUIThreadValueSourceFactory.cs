/*
 * Declares a factory that wraps a main-thread value source, plus a getter for a boolean
 * tutorial-availability source.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Threading
{
    public interface IUIThreadValueSourceFactory
    {
        IUIThreadValueSource<T> Create<T>(IValueSource<T> mainThreadValueSource);

        IUIThreadValueSource<bool> GetTutorialAvailabilityValueSource();
    }
}
