/*
 * Presents a live, converted view of a source repository collection. Each source item is converted
 * once, and the result is stored in an internal collection made by the supplied factory. The
 * constructor subscribes to the source's item events and then seeds the view with the items
 * already present. After that, the source's add, remove and clear notifications are replayed as
 * converted changes. A dictionary remembers which result came from which source item, so removals
 * find the converted object without converting again. Enumeration, count and all events are
 * forwarded to the internal collection, and Dispose detaches from the source.
 */
using System.Collections.Generic;
using Mobile.Domain.Application.Events;

namespace Mobile.Domain.Repositories.Collections.Converting;

public class ConvertedRepositoryItemsCollection<TSource, TResult> : IDisposableRepositoryItems<TResult>, IRepositoryItemsEventsListener<TSource>
{
    private readonly IRepositoryItemsConverter<TSource, TResult> _converter;
    private readonly IRepositoryItemsCollection<TResult> _internalCollection;
    private readonly IRepositoryItems<TSource> _sourceItems;
    /// <summary>
    /// This maps each source item to its converted result using the default equality for TSource,
    /// so each source item may appear only once.
    /// </summary>
    private readonly Dictionary<TSource, TResult> _sourceToResultItemsMapping = new();

    public ConvertedRepositoryItemsCollection(IRepositoryItems<TSource> sourceItems, IRepositoryItemsConverter<TSource, TResult> converter,
        IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
    {
        _sourceItems = sourceItems;
        _converter = converter;
        _internalCollection = repositoryItemsCollectionFactory.Create<TResult>();

        _sourceItems.ItemsEvents.AddListener(this, true);
        // Converts every item already in the source and adds them to the view in one batch.
        InitializeInternalCollection();
    }

    public IEnumerator<TResult> GetEnumerator()
    {
        return _internalCollection.GetEnumerator();
    }

    void IRepositoryItemsEventsListener<TSource>.OnCollectionCleared()
    {
        _internalCollection.Clear();
    }

    void IRepositoryItemsEventsListener<TSource>.OnItemsAdded(IReadOnlyCollection<TSource> items)
    {
        // The items are converted and recorded in the mapping first, and are then added to the
        // internal collection in a single call.
        _internalCollection.AddRange(PrepareConvertedItems(items));
    }

    void IRepositoryItemsEventsListener<TSource>.OnItemsRemoved(IReadOnlyCollection<TSource> items)
    {
        var removedItems = new List<TResult>();

        foreach (var sourceItem in items)
        {
            // The lookup throws KeyNotFoundException if a removed source item was never converted
            // by this view. For example, removing A and B collects both results, drops both
            // mapping entries and then issues one RemoveRange.
            var resultItem = _sourceToResultItemsMapping[sourceItem];

            removedItems.Add(resultItem);
            _sourceToResultItemsMapping.Remove(sourceItem);
        }

        _internalCollection.RemoveRange(removedItems);
    }

    private void InitializeInternalCollection()
    {
        _internalCollection.AddRange(PrepareConvertedItems(_sourceItems));
    }

    private List<TResult> PrepareConvertedItems(IEnumerable<TSource> repositoryItems)
    {
        var convertedItemsCollection = new List<TResult>();

        foreach (var repositoryItem in repositoryItems)
        {
            var convertedItem = _converter.Convert(repositoryItem);

            // Dictionary.Add throws if the same source item is converted twice. A duplicate
            // therefore stops the batch before any of its results reach the internal collection.
            _sourceToResultItemsMapping.Add(repositoryItem, convertedItem);
            convertedItemsCollection.Add(convertedItem);
        }

        return convertedItemsCollection;
    }

    public void Dispose()
    {
        // Only the listener is detached; the internal collection and the mapping keep their
        // current contents.
        _sourceItems.ItemsEvents.RemoveListener(this);
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    /// <summary>
    /// Handlers attach directly to the internal collection, so subscribers see events about
    /// converted TResult items rather than source items.
    /// </summary>
    public event System.Action Cleared
    {
        add => _internalCollection.Cleared += value;
        remove => _internalCollection.Cleared -= value;
    }

    public int Count => _internalCollection.Count;

    public event RepositoryItemsAddedEventHandler<TResult> ItemsAdded
    {
        add => _internalCollection.ItemsAdded += value;
        remove => _internalCollection.ItemsAdded -= value;
    }

    public event RepositoryItemsRemovedEventHandler<TResult> ItemsRemoved
    {
        add => _internalCollection.ItemsRemoved += value;
        remove => _internalCollection.ItemsRemoved -= value;
    }

    public event System.Action Changed
    {
        add => _internalCollection.Changed += value;
        remove => _internalCollection.Changed -= value;
    }

    public IEvent<IRepositoryItemsEventsListener<TResult>> ItemsEvents => _internalCollection.ItemsEvents;

    public IEvent<IRepositoryItemsChangedEventListener> ChangedEvent => _internalCollection.ChangedEvent;
}
