/*
 * Creates a deals loader for a given strategy provider id. It passes along the communicator, time
 * service, translator and async operation factory injected into the factory. The Export attribute
 * registers it as the ICopyStrategyProviderDealsLoaderFactory implementation.
 */
using Core.Container.Attributes;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Time;

namespace Mobile.Infrastructure.Server.Repositories.Copy.History
{
    [Export(InstanceKind.Independent, typeof(ICopyStrategyProviderDealsLoaderFactory))]
    public class CopyStrategyProviderDealsLoaderFactory : ICopyStrategyProviderDealsLoaderFactory
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICopyDealTranslator _copyDealTranslator;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;
        private readonly ITimeService _timeService;

        public CopyStrategyProviderDealsLoaderFactory(ICIdCommunicator cIdCommunicator, ITimeService timeService,
            ICopyDealTranslator copyDealTranslator, ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _cIdCommunicator = cIdCommunicator;
            _timeService = timeService;
            _copyDealTranslator = copyDealTranslator;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
        }

        /// <summary>
        /// A new loader is returned on each call, even for the same id. It may start loading in its
        /// constructor and must be disposed to drop its event subscriptions.
        /// </summary>
        public ICopyDealsLoader Create(long strategyProviderId)
        {
            return new CopyStrategyProviderDealsLoader(strategyProviderId, _cIdCommunicator, _timeService,
                _copyDealTranslator, _singularAsyncOperationFactory);
        }
    }
}
