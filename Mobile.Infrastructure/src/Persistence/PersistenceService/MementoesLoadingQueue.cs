/*
 * Builds once, as a singleton, the order in which stored mementoes are loaded, and hands items out
 * one at a time. Priority types come first in their listed order, followed by all other registered
 * mementoes. Callers pull with TryDequeue until it returns null, and may drop an item early with
 * Remove.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
    [Export(typeof(IMementoesLoadingQueue), InstanceKind.Singleton)]
    public class MementoesLoadingQueue : IMementoesLoadingQueue
    {
        private readonly IMementoesIdentityMap _mementoesIdentityMap;
        private readonly LinkedList<MementoQueueItem> _queueItems;

        public MementoesLoadingQueue(IMementoesLoadingPriority mementoesLoadingPriority, IMementoesIdentityMap mementoesIdentityMap)
        {
            _mementoesIdentityMap = mementoesIdentityMap;
            _queueItems = new LinkedList<MementoQueueItem>();

            foreach (var memento in mementoesLoadingPriority.MementoesByPriority) {
                var identity = mementoesIdentityMap.GetMementoIdentity(memento);
                _queueItems.AddLast(new MementoQueueItem(identity, memento));
            }

            foreach (var (identity, type) in mementoesIdentityMap.AllRootMementoes)
            {
                if (!mementoesLoadingPriority.IsPriorityMemento(type))
                {
                    _queueItems.AddLast(new MementoQueueItem(identity, type));
                }
            }
        }

        /// <summary>
        /// Returns null once the list is empty; otherwise it removes and returns the head, so each
        /// item is handed out once.
        /// </summary>
        public MementoQueueItem? TryDequeue()
        {
            if (_queueItems.Count == 0)
                return null;

            var item = _queueItems.First!.Value;
            _queueItems.RemoveFirst();
            return item;
        }

        /// <summary>
        /// Builds a probe item for LinkedList.Remove, which matches by Identity only; the first
        /// equal node is removed, and a missing one is ignored. GetMementoType throws for an
        /// unregistered identity.
        /// </summary>
        public void Remove(string identity) => _queueItems.Remove(new MementoQueueItem(identity, _mementoesIdentityMap.GetMementoType(identity)));
    }
}
