namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// The original collection, or only the default item while the original is empty.
    /// </summary>
    public interface IDefaultItemCollectionWrapper<out T> : IViewModelCollection<T>
    {
    }
}
