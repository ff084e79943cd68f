/*
 * Tracks the symbol context of the topmost non-dialog screen and raises SymbolContextChanged when
 * it changes. Whenever the top view model changes, the service drops its subscription to the
 * previous screen. If the new screen is an ISymbolSelectorProvider, the service subscribes to that
 * screen's own context changes and copies its current context. A screen that is not a provider
 * resets the context to null.
 */
using System;

using Core.Container.Attributes;
using Core.Tools.Extensions;

using Mobile.Domain.Context;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services.CurrentSymbol
{
    [Export(InstanceKind.Singleton, typeof(ICurrentSymbolContextService))]
    public class CurrentSymbolContextService : ICurrentSymbolContextService, IDisposable
    {
        private readonly ITopViewModelService _topViewModelService;
        private ISymbolContext _currentSymbolContext;
        private ISymbolSelectorProvider _symbolSelectorProvider;

        public CurrentSymbolContextService(ITopViewModelService topViewModelService)
        {
            _topViewModelService = topViewModelService;

            _topViewModelService.NavigatableViewModelExceptDialogsChanged += UpdateSymbolSelectorProvider;

            // Initial sync, so the context is already correct before the first navigation event
            // arrives.
            UpdateSymbolSelectorProvider();
        }

        public ISymbolContext CurrentSymbolContext
        {
            get => _currentSymbolContext;
            private set
            {
                // This is a reference comparison, so assigning the same context again raises
                // nothing.
                if (value == _currentSymbolContext)
                    return;

                _currentSymbolContext = value;
                SymbolContextChanged.Raise();
            }
        }

        public event Action SymbolContextChanged;

        private void UpdateSymbolSelectorProvider()
        {
            // Unsubscribing first keeps at most one provider subscribed, even when the same screen
            // is reported again.
            UnsubscribeFromSymbolContextProvider();

            if (!(_topViewModelService.NavigatableViewModelExceptDialogs is ISymbolSelectorProvider symbolSelectorProvider))
            {
                CurrentSymbolContext = null;
                return;
            }

            _symbolSelectorProvider = symbolSelectorProvider;
            _symbolSelectorProvider.SymbolContextChanged += UpdateSymbolContext;

            UpdateSymbolContext();
        }

        private void UnsubscribeFromSymbolContextProvider()
        {
            if (_symbolSelectorProvider == null)
                return;

            _symbolSelectorProvider.SymbolContextChanged -= UpdateSymbolContext;
            _symbolSelectorProvider = null;
        }

        private void UpdateSymbolContext()
        {
            // Copies the provider's context, and the setter decides whether the change event
            // fires.
            CurrentSymbolContext = _symbolSelectorProvider?.SymbolContext;
        }

        public void Dispose()
        {
            UnsubscribeFromSymbolContextProvider();
            // Detaches from both the current provider and the top view model service, so no
            // further events reach this instance.
            _topViewModelService.NavigatableViewModelExceptDialogsChanged -= UpdateSymbolSelectorProvider;
        }
    }
}
