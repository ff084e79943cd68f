/*
 * Base for the funds management web-view tabs, which show a URL taken from a URL value source.
 * IsLoading and FundsManagementUrl are calculated fields that are refreshed together whenever the
 * source is invalidated. IsLoading stays true until the source reports its dependencies ready.
 * CanGoBack is a settable thread-safe field, while derived classes supply the analytic screen id
 * and the title. Dispose unsubscribes from the URL source and disposes it, because this instance
 * owns it.
 */
using System;
using System.Collections.Generic;
using Core.Binding.Interaction;
using Core.Container;
using Core.Tools.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;

#nullable enable
namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    public abstract class LiveViewModelBase :
        ViewModel,
        IFundsManagementLiveViewModel
    {
        [NotNull] private readonly IMobileThreadSafeField<bool> _canGoBack;
        [NotNull] private readonly ICalculatedField<bool> _isLoadingField;
        [NotNull] private readonly ICalculatedField<string> _urlField;
        [NotNull] private readonly IUrlValueSourceBase _urlValueSource;

        protected LiveViewModelBase(
            [NotNull] IUrlValueSourceBase urlValueSource,
            [NotNull] IFactory<IViewInteraction> goBackViewInteractionFactory)
        {
            // Construction must happen on the main thread, and the assert enforces this.
            ThreadAssert.IsMain();
            
            _urlValueSource = urlValueSource;
            _isLoadingField = this.CreateCalculatedField(nameof(IsLoading), () => !_urlValueSource.AreDependenciesReady);
            _urlField = this.CreateCalculatedField(nameof(FundsManagementUrl), () => _urlValueSource.Value);
            _urlValueSource.Invalidated += RefreshUrlAndIsLoading;
            _canGoBack = this.CreateMutable(false);
            GoBackViewInteraction = goBackViewInteractionFactory.Create();
            
            // Initial refresh so both fields reflect the source before its first invalidation.
            RefreshUrlAndIsLoading();
        }
        
        public bool IsLoading => _isLoadingField.Value;

        public string? FundsManagementUrl => _urlField.Value;
        
        /// <summary>
        /// These tabs show no info message and no toolbar items.
        /// </summary>
        public string? TabInfoMessage => null;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = Array.Empty<IToolbarItemViewModel>();
        public bool CanGoBack
        {
            get => _canGoBack.Get();
            set => _canGoBack.Set(value);
        }

        public IViewInteraction GoBackViewInteraction { get; }

        public abstract string AnalyticScreenId { get; }

        public abstract string Title { get; }
        
        private void RefreshUrlAndIsLoading()
        {
            _isLoadingField.Refresh();
            _urlField.Refresh();
        }

        /// <summary>
        /// The handler is removed before the source is disposed, because this instance owns the
        /// source received in its constructor.
        /// </summary>
        public void Dispose()
        {
            _canGoBack.Dispose();
            _urlValueSource.Invalidated -= RefreshUrlAndIsLoading;
            _urlValueSource.Dispose();
        }
    }
}
#nullable restore
