/*
 * Container-exported factory that holds the communicator, the async operation factory, the
 * position translator and the collection factory, and hands them to a new
 * CopyFollowerPositionLoader for each trader login and plant id.
 */
using Core.Container.Attributes;
using Core.Container.Attributes.MetadataAttributes;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.Positions;
using Mobile.Domain.Repositories.Collections;
using Mobile.Infrastructure.Server.Repositories.Positions;

namespace Mobile.Infrastructure.Server.Repositories.Copy.Positions
{
    [Export]
    [ExportType(typeof(ICopyFollowerPositionLoaderFactory))]
    public class CopyFollowerPositionLoaderFactory : ICopyFollowerPositionLoaderFactory
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IProtoCHPositionTranslator _protoCHPositionTranslator;
        private readonly IRepositoryItemsCollectionFactory _repositoryItemsCollectionFactory;
        private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

        public CopyFollowerPositionLoaderFactory(ICIdCommunicator cIdCommunicator,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IProtoCHPositionTranslator protoCHPositionTranslator,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            _cIdCommunicator = cIdCommunicator;
            _singularAsyncOperationFactory = singularAsyncOperationFactory;
            _protoCHPositionTranslator = protoCHPositionTranslator;
            _repositoryItemsCollectionFactory = repositoryItemsCollectionFactory;
        }

        /// <summary>
        /// Each call builds a separate loader with its own items and cursor. The loader subscribes
        /// to the shared communicator and sends its first request from its constructor, so the
        /// caller owns it and must Dispose it to detach that subscription.
        /// </summary>
        public ICopyPositionLoader Create(long traderLogin, string plantId)
        {
            return new CopyFollowerPositionLoader(
                traderLogin,
                plantId,
                _cIdCommunicator,
                _singularAsyncOperationFactory,
                _protoCHPositionTranslator,
                _repositoryItemsCollectionFactory);
        }
    }
}
