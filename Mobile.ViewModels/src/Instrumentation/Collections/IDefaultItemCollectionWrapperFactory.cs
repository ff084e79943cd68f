/*
 * Wraps a view-model collection together with a default item of the same type.
 */
namespace Mobile.ViewModels.Instrumentation.Collections
{
    public interface IDefaultItemCollectionWrapperFactory
    {
        IDefaultItemCollectionWrapper<T> Create<T>(IViewModelCollection<T> originalCollection, T defaultItem);
    }
}
