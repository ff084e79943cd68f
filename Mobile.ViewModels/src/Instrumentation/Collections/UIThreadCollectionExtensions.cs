/*
 * Extension shortcuts that wrap a sequence or an expandable adapter in its UI-thread mirror,
 * taking the dispatcher from the root resolver.
 */
using System.Collections.Generic;
using Core.Tools.Threading;
using Mobile.Domain.Application;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    public static class UIThreadCollectionExtensions
    {
        public static UIThreadCollection<T> AsUIThreadCollection<T>(this IEnumerable<T> source)
        {
            // The caller owns the result and must dispose it to detach it from the source.
            return new UIThreadCollection<T>(RootResolver.Instance.Resolve<IUIThreadDispatcher>(), source);
        }

        public static IExpandableCollectionAdapter AsUIThreadCollection(this IExpandableCollectionAdapter source)
        {
            return new UIThreadExpandableCollectionAdapter(RootResolver.Instance.Resolve<IUIThreadDispatcher>(), source);
        }
    }
}
