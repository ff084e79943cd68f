/*
 * Resolves the full-screen chart's symbol from a name and publishes it through Symbol and its
 * Changed event. Setting the name and each repository readiness change both start the same async
 * operation, which runs UpdateSymbol. A null name clears the symbol. If the repository is not
 * ready, the current symbol stays in place. A failed lookup is ignored.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;

namespace Mobile.ViewModels.Chart.Symbol
{
    [Export(InstanceKind.Default, typeof (IFullScreenChartSymbolProvider),
        typeof (IFullScreenChartSymbolSetter))]
    public class FullScreenChartSymbolProvider : IFullScreenChartSymbolProvider, IFullScreenChartSymbolSetter
    {
        private readonly ISymbolRepository _symbolRepository;
        private readonly ISingularAsyncOperation _updateSymbolOperation;
        private ISymbol _symbol;
        private string _symbolName;

        public FullScreenChartSymbolProvider(ISymbolRepository symbolRepository,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _symbolRepository = symbolRepository;

            // The string labels the operation; UpdateSymbol receives the operation's cancellation
            // token and passes it to the lookup.
            _updateSymbolOperation = singularAsyncOperationFactory.Create("FullScreenChartSymbolProvider",
                UpdateSymbol);

            _symbolRepository.IsReadyChanged += OnSymbolRepositoryReadyChanged;
        }

        #region IFullScreenChartSymbolProvider Members

        public event Action Changed;

        public ISymbol Symbol
        {
            get { return _symbol; }
            private set
            {
                // Assigning the same instance raises nothing, so a repeat lookup that returns the
                // same model does not notify listeners.
                if (_symbol == value)
                {
                    return;
                }
                _symbol = value;
                Changed.Raise();
            }
        }
        #endregion

        #region IFullScreenChartSymbolSetter Members

        public void SetSymbolName(string name)
        {
            _symbolName = name;
            _updateSymbolOperation.Start(null);
        }

        #endregion

        private void OnSymbolRepositoryReadyChanged()
        {
            _updateSymbolOperation.Start(null);
        }

        private async Task UpdateSymbol(IPublicCancellationToken publicCancellationToken)
        {
            if (_symbolName == null)
            {
                Symbol = null;
                return;
            }

            // While the repository is not ready nothing changes; the IsReadyChanged handler starts
            // the update again when readiness changes.
            if (_symbolRepository.IsNotReady())
            {
                return;
            }

            var result = await _symbolRepository.GetSymbolModelByName(_symbolName, publicCancellationToken);
            // A failed lookup keeps the previous symbol, even if that symbol belongs to an earlier
            // name.
            if (!result.Succeed)
            {
                return;
            }

            Symbol = result.SymbolModel;
        }

        public void Dispose()
        {
            _symbolRepository.IsReadyChanged -= OnSymbolRepositoryReadyChanged;

            _updateSymbolOperation.Dispose();
        }
    }
}
