/*
 * Base repository that loads the items of a caller-chosen time range through an items source it
 * owns and disposes. A request sets IsLoading until the source reports back; success replaces all
 * items, and failure keeps the old ones. Subclasses decide when to call DoRequestItems, and both
 * loading and readiness changes also announce CanRequestItemsChanged.
 */
namespace Mobile.Infrastructure.Server.Partners
{
    using System;
    using Core.Tools.Extensions;
    using Core.Tools.Threading;
    using Mobile.Domain.Application.Ready;
    using Mobile.Domain.Partner;
    using Mobile.Domain.Repositories.Collections;

    /// <summary>
    /// Items of the last requested range. Ready while the system is ready; a request is possible
    /// only while ready and not already loading. Losing readiness clears the items.
    /// </summary>
    public abstract class CustomRangeRepositoryBase<TDomainObject> : ReadyStatusProviderBase, ICustomRangeRepository<TDomainObject>
    {
        private readonly IChunkyItemsSourceSource<TDomainObject> _chunkyItemsSourceSource;
        private readonly IRepositoryItemsCollection<TDomainObject> _items;
        private readonly ISystemReadyMonitor _systemReadyMonitor;
        /// <summary>
        /// True from a started request until the source's answer or the loss of readiness.
        /// </summary>
        private bool _isLoading;

        protected CustomRangeRepositoryBase(ISystemReadyMonitor systemReadyMonitor,
            IChunkyItemsSourceSource<TDomainObject> chunkyItemsSourceSource, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
            : base(ThreadKind.Main)
        {
            _systemReadyMonitor = systemReadyMonitor;
            _chunkyItemsSourceSource = chunkyItemsSourceSource;
            _items = repositoryItemsCollectionFactory.Create<TDomainObject>();

            _chunkyItemsSourceSource.ItemsLoaded += OnItemsLoaded;
            _chunkyItemsSourceSource.ItemsLoadingFailed += OnItemsLoadingFailed;
            _systemReadyMonitor.IsReadyChanged += OnSystemReadyChanged;

            // Subscribing first and then copying readiness avoids missing a change in between.
            IsReady = _systemReadyMonitor.IsReady;
        }

        public event Action IsLoadingChanged;

        public event Action CanRequestItemsChanged;

        public IRepositoryItems<TDomainObject> Items => _items;

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                // Unchanged values raise nothing; a real change raises both events because
                // CanRequestItems depends on it.
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                IsLoadingChanged.Raise();
                CanRequestItemsChanged.Raise();
            }
        }

        public bool CanRequestItems => IsReady && !IsLoading;

        /// <summary>
        /// Replaces the items with those of the range once they arrive.
        /// </summary>
        protected void DoRequestItems(DateTime fromTime, DateTime toTime)
        {
            // A call made while not ready or still loading is dropped, not queued.
            if (!CanRequestItems)
            {
                return;
            }

            IsLoading = true;
            _chunkyItemsSourceSource.RequestItems(fromTime, toTime);
        }

        private void OnItemsLoaded(TDomainObject[] items)
        {
            // Replace, not merge: items of earlier ranges are cleared first.
            _items.Clear();
            _items.AddRange(items);
            IsLoading = false;
        }

        private void OnItemsLoadingFailed()
        {
            // The previous items stay in place after a failure.
            IsLoading = false;
        }

        private void OnSystemReadyChanged()
        {
            IsReady = _systemReadyMonitor.IsReady;

            if (!IsReady)
            {
                _items.Clear();
                // Loading also ends here, so a request can be made again once readiness returns.
                IsLoading = false;
            }

            // Raised on every readiness change, since CanRequestItems depends on IsReady.
            CanRequestItemsChanged.Raise();
        }

        public virtual void Dispose()
        {
            _chunkyItemsSourceSource.ItemsLoaded -= OnItemsLoaded;
            _chunkyItemsSourceSource.ItemsLoadingFailed -= OnItemsLoadingFailed;
            _systemReadyMonitor.IsReadyChanged -= OnSystemReadyChanged;
            // The repository owns the source and disposes it after unsubscribing.
            _chunkyItemsSourceSource.Dispose();
        }
    }
}
