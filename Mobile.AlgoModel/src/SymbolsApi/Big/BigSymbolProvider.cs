/*
 * Exposes the batched settings and subscription requests of an IBigSymbolPromiseFactory through
 * IBigSymbolProvider. It is registered with the container under the default InstanceKind. Both
 * methods pass their arguments through unchanged, so batching, cancellation and empty-input
 * behaviour all come from the factory.
 */
using Core.Container.Attributes;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using System.Collections.Generic;
using System.Threading;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    /// <inheritdoc />
    [Export(default(InstanceKind), typeof(IBigSymbolProvider))]
    public class BigSymbolProvider : IBigSymbolProvider
    {
        #region Constructor

        /// <summary>
        /// The factory is the only dependency. Every request from this provider is delegated to it.
        /// </summary>
        public BigSymbolProvider(IBigSymbolPromiseFactory symbolPromiseFactory) =>
            _symbolPromiseFactory = symbolPromiseFactory;

        #endregion

        #region Fields

        private readonly IBigSymbolPromiseFactory _symbolPromiseFactory;

        #endregion

        #region Implementation of IBigSymbolProvider

        /// <inheritdoc />
        public IPromise<MultiPromiseResult<BigSymbolSettingsDataPromiseResult>>
            GetSeveralSettings(
                IReadOnlyCollection<ISymbol> symbolModels,
                CancellationToken cancellationToken) =>
            _symbolPromiseFactory.GetSeveralSettings(symbolModels, cancellationToken);


        /// <inheritdoc />
        public IPromise<MultiPromiseResult<BigSymbolSubscriptionPromiseResult>>
            GetSeveralSubscriptions(
                string[] symbolNames,
                CancellationToken cancellationToken) =>
            _symbolPromiseFactory.GetSeveralSubscriptions(symbolNames, cancellationToken);

        #endregion
    }
}
