using System;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.Autochartist;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Symbols.Watcher;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
    public class AutochartistDetailsViewModel : ViewModel, IAutochartistDetailsViewModel
    {
        private readonly IAutochartist _autochartist;
        private readonly IFactory<IAutochartist, ISymbolContext, IExtendedAutochartistViewModel> _autochartistViewModelFactory;
        /// <summary>
        /// Its public token is handed to symbol context creation, and Dispose cancels it.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly string _methodName;
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactoryWithoutLifetimeScope;
        private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
        private readonly ITradeViewModelFactory _tradeViewModelFactory;
        private IExtendedAutochartistViewModel _autochartistViewModel;
        private bool _showCopyright;
        private ISymbolContext _symbolContext;
        private ISymbolContextWatcher _symbolContextWatcher;
        private IBlotterTradeViewModel _tradeViewModel;

        // ReSharper disable once ImpureMethodCallOnReadonlyValueField
        public AutochartistDetailsViewModel(IAutochartist autochartist, string symbolName, string methodName,
            IFactory<IAutochartist, ISymbolContext, IExtendedAutochartistViewModel> autochartistViewModelFactory,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope,
            ISymbolContextWatcherFactory symbolContextWatcherFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory, ITradeViewModelFactory tradeViewModelFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _autochartist = autochartist;
            SymbolName = symbolName;
            _methodName = methodName;
            _autochartistViewModelFactory = autochartistViewModelFactory;
            _symbolContextFactoryWithoutLifetimeScope = symbolContextFactoryWithoutLifetimeScope;
            _symbolContextWatcherFactory = symbolContextWatcherFactory;
            _tradeViewModelFactory = tradeViewModelFactory;
            _cancellationToken = privateCancellationTokenFactory.Create();
            ShowCopyrightCommand = mobileRelayCommandFactory.Create(ChangeShowCopyright);

            // Init is async void and not awaited, so the properties may still be null when
            // construction returns.
            Init();
        }


        public string SymbolName { get; }

        public IBlotterTradeViewModel TradeViewModel
        {
            get => _tradeViewModel;
            private set
            {
                _tradeViewModel = value;
                RaisePropertyChanged(nameof(TradeViewModel));
            }
        }

        public IExtendedAutochartistViewModel AutochartistViewModel
        {
            get => _autochartistViewModel;
            private set
            {
                _autochartistViewModel = value;
                RaisePropertyChanged(nameof(AutochartistViewModel));
            }
        }

        public IMobileCommand ShowCopyrightCommand { get; }

        public string AnalyticScreenId => "AutochartistDetails";

        public string Title => LocalizedStrings.MobileStrings.PatternDetails;

        public bool ShowCopyright
        {
            get => _showCopyright;
            private set
            {
                _showCopyright = value;
                RaisePropertyChanged(nameof(ShowCopyright));
            }
        }

        /// <summary>
        /// Each execution of the command inverts the flag, so two taps restore the original state.
        /// </summary>
        private void ChangeShowCopyright() => ShowCopyright = !ShowCopyright;

        private async void Init()
        {
            try
            {
                // If creation is cancelled, the catch below ends Init quietly with the watcher and
                // both view models left unassigned.
                _symbolContext = await _symbolContextFactoryWithoutLifetimeScope
                    .CreateForSomeSymbolAsync(SymbolName, _cancellationToken.PublicToken);
                // The watcher is kept in a field so that Dispose can dispose it.
                _symbolContextWatcher = _symbolContextWatcherFactory.Create(_symbolContext);

                // The trade view model is assigned before the autochartist view model, so bindings
                // see TradeViewModel change first.
                InitTradeViewModel();

                AutochartistViewModel = _autochartistViewModelFactory.Create(_autochartist, _symbolContext);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void InitTradeViewModel()
        {
            // A trade view model is created only when a context exists and the autochartist
            // reports a trade side. Otherwise TradeViewModel stays null.
            if (_symbolContext != null && _autochartist.TryToGetTradeSide(out var tradeSide))
            {
                TradeViewModel = _tradeViewModelFactory.Create(_symbolContext, tradeSide.Value, _methodName);
            }
        }

        /// <summary>
        /// The null-conditional calls cover Dispose running before Init has assigned the watcher or
        /// the view models.
        /// </summary>
        public void Dispose()
        {
            _cancellationToken.Cancel();
            _symbolContextWatcher?.Dispose();
            AutochartistViewModel?.Dispose();
            TradeViewModel?.Dispose();
            ShowCopyrightCommand.Dispose();
        }
    }
}
