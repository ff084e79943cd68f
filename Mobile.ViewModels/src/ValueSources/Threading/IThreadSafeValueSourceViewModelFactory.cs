/*
 * Declares a factory that wraps any IValueSource<T> into an IThreadSafeValueSourceViewModel<T>.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Threading
{
    public interface IThreadSafeValueSourceViewModelFactory
    {
        IThreadSafeValueSourceViewModel<T> Create<T>(IValueSource<T> source);
    }
}
