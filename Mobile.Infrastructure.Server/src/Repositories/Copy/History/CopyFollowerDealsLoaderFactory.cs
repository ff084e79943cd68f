/*
 * Creates a deals loader for a given follower. It hands each loader the communicator, time
 * service, translator and async operation factory that the container injects into this factory.
 * The Export attribute registers the class as the ICopyFollowerDealsLoaderFactory implementation.
 */
using Core.Container.Attributes;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Time;

namespace Mobile.Infrastructure.Server.Repositories.Copy.History
{
    [Export(InstanceKind.Independent, typeof(ICopyFollowerDealsLoaderFactory))]
    public class CopyFollowerDealsLoaderFactory : ICopyFollowerDealsLoaderFactory
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICopyDealTranslator _copyDealTranslator;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;
        private readonly ITimeService _timeService;

        public CopyFollowerDealsLoaderFactory(ICIdCommunicator cIdCommunicator, ITimeService timeService,
            ICopyDealTranslator copyDealTranslator, ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _cIdCommunicator = cIdCommunicator;
            _timeService = timeService;
            _copyDealTranslator = copyDealTranslator;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
        }

        /// <summary>
        /// Each call returns a new loader that subscribes to readiness events and may start loading
        /// inside its constructor. The caller must dispose the loader to remove those
        /// subscriptions.
        /// </summary>
        public ICopyDealsLoader Create(IFollower follower)
        {
            return new CopyFollowerDealsLoader(follower, _cIdCommunicator, _timeService, _copyDealTranslator,
                _singularAsyncOperationFactory);
        }
    }
}
