/*
 * Creates default-item wrappers; the wrapper takes ownership of the original collection passed to
 * it.
 */
namespace Mobile.ViewModels.Instrumentation.Collections
{
    public class DefaultItemCollectionWrapperFactory : IDefaultItemCollectionWrapperFactory
    {
        public IDefaultItemCollectionWrapper<T> Create<T>(IViewModelCollection<T> originalCollection, T defaultItem)
        {
            return new DefaultItemCollectionWrapper<T>(originalCollection, defaultItem);
        }
    }
}
