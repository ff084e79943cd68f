/*
 * Forwards to ToThreadSafeViewModel, so a per-dependency source passed here becomes owned by the
 * returned view model and is disposed with it.
 */
using Core.Container.Attributes;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Threading
{
    [Export(typeof(IThreadSafeValueSourceViewModelFactory))]
    public class ThreadSafeValueSourceViewModelFactory : IThreadSafeValueSourceViewModelFactory
    {
        public IThreadSafeValueSourceViewModel<T> Create<T>(IValueSource<T> source)
        {
            return source.ToThreadSafeViewModel();
        }
    }
}
