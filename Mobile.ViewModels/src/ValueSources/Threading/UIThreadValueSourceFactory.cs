/*
 * Wraps a main-thread value source in a UIThreadValueSource using the two dispatchers this factory
 * holds, and offers a shortcut for the tutorial availability source. Each call returns a new
 * wrapper that the factory does not keep.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Tutorial;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Threading
{
    [Export(typeof(IUIThreadValueSourceFactory))]
    public class UIThreadValueSourceFactory : IUIThreadValueSourceFactory
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Lazy, so the tutorial availability source is resolved on the first call to
        /// GetTutorialAvailabilityValueSource, not when the factory is built.
        /// </summary>
        private readonly Lazy<ITutorialAvailabilityValueSource> _tutorialAvailabilityValueSource;

        public UIThreadValueSourceFactory(IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher,
            Lazy<ITutorialAvailabilityValueSource> tutorialAvailabilityValueSource)
        {
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public IUIThreadValueSource<T> Create<T>(IValueSource<T> mainThreadValueSource)
        {
            return new UIThreadValueSource<T>(mainThreadValueSource, _mainThreadDispatcher, _uiThreadDispatcher);
        }

        public IUIThreadValueSource<bool> GetTutorialAvailabilityValueSource()
        {
            // Each call creates a fresh wrapper around the same lazily resolved source, so two
            // calls give two independent UI-thread copies.
            return Create<bool>(_tutorialAvailabilityValueSource.Value);
        }
    }
}
