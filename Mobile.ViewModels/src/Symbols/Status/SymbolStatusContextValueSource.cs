/*
 * Provides one application-wide status for whichever symbol the symbol context currently holds. It
 * keeps an inner per-symbol status source built by a factory and rebuilds it when the context's
 * symbol changes. It also relays that source's invalidations and invalidates on server readiness
 * changes. While the communicator is not ready the value is an empty offline status; otherwise it
 * is the inner source's value.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Symbols.Status
{
    [Export(typeof(ISymbolStatusValueSource), InstanceKind.OnePerApplication)]
    public sealed class SymbolStatusContextValueSource : ValueSource<ISymbolStatus>, ISymbolStatusValueSource
    {
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
        private IValueSourcePerDependency<ISymbolStatus> _innerValueSource;

        public SymbolStatusContextValueSource(ISymbolContext symbolContext, ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory, IServerCommunicator serverCommunicator) : base(ThreadKind.Main)
        {
            _symbolContext = symbolContext;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _serverCommunicator = serverCommunicator;
            symbolContext.ValueChanged += OnSymbolChanged;
            serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
            // Built during construction, so CalculateValue has an inner source to read from the
            // first calculation on.
            RecreateInnerValueSource();
        }

        private void OnServerCommunicatorIsReadyChanged()
        {
            Invalidate();
        }

        /// <summary>
        /// The inner source is replaced before invalidating, so the recalculation reads the new
        /// symbol's status.
        /// </summary>
        private void OnSymbolChanged()
        {
            RecreateInnerValueSource();
            Invalidate();
        }

        /// <summary>
        /// The first call from the constructor finds no previous source. Later calls detach and
        /// dispose the old source before subscribing to the new one, so a source for the old symbol
        /// can no longer trigger invalidations.
        /// </summary>
        private void RecreateInnerValueSource()
        {
            UnsubscribeAndDisposeIfPossible(_innerValueSource);
            var symbol = _symbolContext.Value;
            _innerValueSource = _symbolStatusValueSourceFactory.CreateValueSource(symbol);
            _innerValueSource.Invalidated += InnerValueSourceInvalidated;
        }

        private void InnerValueSourceInvalidated()
        {
            Invalidate();
        }

        /// <summary>
        /// The readiness check comes first, so while offline the inner source is not read at all.
        /// </summary>
        protected override ISymbolStatus CalculateValue()
        {
            if (!_serverCommunicator.IsReady)
            {
                var undefinedStatus = new EmptySymbolStatus(SymbolState.Offline);
                return undefinedStatus;
            }

            return _innerValueSource.Value;
        }

        private void UnsubscribeAndDisposeIfPossible(IValueSourcePerDependency<ISymbolStatus> innerValueSource)
        {
            if (innerValueSource == null)
            {
                return;
            }

            innerValueSource.Invalidated -= InnerValueSourceInvalidated;
            innerValueSource.Dispose();
        }

        /// <summary>
        /// Detaches from the symbol context and the communicator, then releases the current inner
        /// source.
        /// </summary>
        public void Dispose()
        {
            _symbolContext.ValueChanged -= OnSymbolChanged;
            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
            UnsubscribeAndDisposeIfPossible(_innerValueSource);
        }
    }
}
