/*
 * Exposes the title of the topmost navigatable non-dialog view model and raises Changed when that
 * title is updated. The constructor hooks both the top-view-model change event and the culture
 * listener to ResubscribeAndTrySetTitle, which detaches from the previous provider and attaches to
 * the current one. Title property changes from the provider are marshalled to the main thread at
 * low priority. Dispose removes the subscriptions made by the constructor and the one on the
 * current provider.
 */
using System;
using System.ComponentModel;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services
{
    [Export(InstanceKind.Singleton, typeof(IActiveScreenTitleProvider))]
    public class ActiveScreenTitleProvider : IActiveScreenTitleProvider, ICurrentCultureChangedListener
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly ITopViewModelService _topViewModelService;
        /// <summary>
        /// Provider currently subscribed to, kept so its handler can be removed before switching to
        /// another.
        /// </summary>
        private ITitleProvider? _titleProvider;

        public ActiveScreenTitleProvider(ITopViewModelService topViewModelService, IMainThreadDispatcher mainThreadDispatcher, ICurrentCultureService currentCultureService)
        {
            _topViewModelService = topViewModelService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _currentCultureService = currentCultureService;
            _topViewModelService.NavigatableViewModelExceptDialogsChanged += ResubscribeAndTrySetTitle;
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
            // Runs once at construction so Title is filled without waiting for the first
            // navigation or culture event.
            ResubscribeAndTrySetTitle();
        }

        public string? Title { get; private set; }

        public event Action Changed;

        void ICurrentCultureChangedListener.OnCurrentCultureChanged()
        {
            ResubscribeAndTrySetTitle();
        }

        private void ResubscribeAndTrySetTitle()
        {
            // Detaching first keeps a provider from holding two handlers, since TrySetTitle
            // attaches again even when the same provider is still on top.
            if (_titleProvider != null)
            {
                _titleProvider.PropertyChanged -= OnPropertyChanged;
            }

            TrySetTitle();
        }

        private void TrySetTitle()
        {
            _titleProvider = _topViewModelService.NavigatableViewModelExceptDialogs;
            // When no screen is on top, the previous Title is left unchanged and Changed is not
            // raised.
            if (_titleProvider != null)
            {
                _titleProvider.PropertyChanged += OnPropertyChanged;
                UpdateTitle(_titleProvider.Title);
            }
        }

        private void OnPropertyChanged(object viewModel, PropertyChangedEventArgs args)
        {
            if (!(viewModel is ITitleProvider titleProvider))
                return;

            // An empty or null property name signals that all properties changed, so it is treated
            // like a Title change.
            if (args.PropertyName == nameof(titleProvider.Title) || string.IsNullOrEmpty(args.PropertyName))
            {
                // The title is read now, on the raising thread, and this captured value is what
                // the dispatched action applies.
                var titleProviderTitle = titleProvider.Title;
                _mainThreadDispatcher.ExecuteAsync(() =>
                {
                    // By the time the queued action runs, the provider may have been replaced;
                    // updates from a provider that is no longer current are dropped.
                    if (ReferenceEquals(titleProvider, _titleProvider))
                    {
                        UpdateTitle(titleProviderTitle);
                    }
                }, DispatcherPriority.Low, PublicCancellationToken.None);
            }
        }

        private void UpdateTitle(string? title)
        {
            Title = title;
            Changed.Raise();
        }
        
        public void Dispose()
        {
            _topViewModelService.NavigatableViewModelExceptDialogsChanged -= ResubscribeAndTrySetTitle;
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
            if (_titleProvider != null)
            {
                _titleProvider.PropertyChanged -= OnPropertyChanged;
            }
        }
    }
}
