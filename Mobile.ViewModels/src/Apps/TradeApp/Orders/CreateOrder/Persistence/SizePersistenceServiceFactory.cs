/*
 * Connects a size context to the symbol default size service. Create returns a new service that
 * subscribes to the size context's ValueChanged event. From then on, every size change is written
 * as the current symbol's default for the context's group. Each created service holds its own
 * subscription until it is disposed. All services share the one default size service that the
 * factory received.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    [Export(InstanceKind.Singleton, typeof(ISizePersistenceServiceFactory))]
    public class SizePersistenceServiceFactory : ISizePersistenceServiceFactory
    {
        private readonly ISymbolDefaultSizeService _symbolDefaultSizeService;

        public SizePersistenceServiceFactory(ISymbolDefaultSizeService symbolDefaultSizeService)
        {
            _symbolDefaultSizeService = symbolDefaultSizeService;
        }

        /// <summary>
        /// Each call makes a separate subscriber. Two services created on the same context would
        /// write the same default twice per change.
        /// </summary>
        public ISizePersistenceService Create(ISizeContext sizeContext, ISymbolContext symbolContext)
        {
            return new SizePersistenceService(sizeContext, symbolContext, _symbolDefaultSizeService);
        }

        /// <summary>
        /// Stores every size the user sets in the context as the symbol's default of the context's
        /// group, until disposed.
        /// </summary>
        private sealed class SizePersistenceService : ISizePersistenceService, IDisposable
        {
            private readonly ISizeContext _sizeContext;
            private readonly ISymbolContext _symbolContext;
            private readonly ISymbolDefaultSizeService _symbolDefaultSizeService;

            public SizePersistenceService(ISizeContext sizeContext, ISymbolContext symbolContext, ISymbolDefaultSizeService symbolDefaultSizeService)
            {
                _sizeContext = sizeContext;
                _symbolContext = symbolContext;
                _symbolDefaultSizeService = symbolDefaultSizeService;
                // Subscribing in the constructor means only changes made after creation are
                // stored; the size the context already holds is not written.
                _sizeContext.ValueChanged += OnSizeChanged;
            }

            private void OnSizeChanged()
            {
                var symbol = _symbolContext.Value;
                var size = _sizeContext.Value;
                // No default is written when the symbol or size is missing. It is also skipped
                // when the group is None, which marks a size that should not become any group's
                // default.
                if (symbol == null || size == null || _sizeContext.Group == DefaultOrderSizeGroup.None)
                {
                    return;
                }

                // The symbol and size are read at the moment of the change, so a symbol swap
                // followed by a size edit stores the size under the new symbol.
                _symbolDefaultSizeService.SetDefaultSize(symbol, _sizeContext.Group, size);
            }

            public void Dispose()
            {
                // After this no further sizes are stored. Values written earlier stay in the
                // default size service.
                _sizeContext.ValueChanged -= OnSizeChanged;
            }
        }
    }
}
