/*
 * Creates UIThreadCollection instances bound to the injected UI thread dispatcher.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(InstanceKind.Transient, typeof(IUIThreadCollectionFactory))]
    public class UIThreadCollectionFactory : IUIThreadCollectionFactory
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public UIThreadCollectionFactory(IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }
        /// <summary>
        /// Each call builds a new collection from the given source, and all collections from one
        /// factory share the same dispatcher.
        /// </summary>
        public IUIThreadCollection<T> Create<T>(IEnumerable<T> source)
        {
            return new UIThreadCollection<T>(_uiThreadDispatcher, source);
        }
    }
}
