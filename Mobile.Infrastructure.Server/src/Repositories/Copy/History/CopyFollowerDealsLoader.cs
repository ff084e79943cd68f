/*
 * Loads the closing deals of one follower's trader account from the last seven days and exposes
 * them as a repository collection. The constructor subscribes to readiness changes of the
 * communicator and the time service and starts loading at once if both are ready, so a load starts
 * again each time either reports readiness while both are ready. Each load runs through a singular
 * async operation: it clears the collection, sends one request and adds the translated deals on
 * success. IsLoading is set true before the request and false after it ends or is cancelled.
 * Dispose removes both subscriptions and disposes the operation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Time;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Time;

namespace Mobile.Infrastructure.Server.Repositories.Copy.History
{
    public class CopyFollowerDealsLoader : ICopyDealsLoader
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICopyDealTranslator _copyDealTranslator;
        private readonly IFollower _follower;

        private readonly RepositoryItemsCollection<ICopyDeal> _items = new(ThreadKind.Unknown);
        private readonly ISingularAsyncOperation _singularAsyncOperation;
        private readonly ITimeService _timeService;
        private bool _isLoading;

        public CopyFollowerDealsLoader(IFollower follower, ICIdCommunicator cIdCommunicator, ITimeService timeService,
            ICopyDealTranslator copyDealTranslator, ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _follower = follower;
            _cIdCommunicator = cIdCommunicator;
            _timeService = timeService;
            _copyDealTranslator = copyDealTranslator;

            // Every start goes through this operation, which runs Load with a cancellation token;
            // the string names the operation.
            _singularAsyncOperation = singularAsyncOperationFactory.Create("CopyFollowerDealsLoader", Load);

            _cIdCommunicator.IsReadyChanged += StartAsyncOperationIfReady;
            _timeService.IsReadyChanged += StartAsyncOperationIfReady;
            // This call covers services that were already ready before subscribing, so the first
            // load can start without a change event.
            StartAsyncOperationIfReady();
        }

        /// <summary>
        /// Both must be ready, because the request needs the communicator and reads ServerUtcNow
        /// from the time service.
        /// </summary>
        private bool AreDependantServicesReady => _cIdCommunicator.IsReady && _timeService.IsReady;

        public IRepositoryItems<ICopyDeal> Items => _items;

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                _isLoading = value;
                IsLoadingChanged.Raise();
            }
        }

        public event Action? IsLoadingChanged;

        private void StartAsyncOperationIfReady()
        {
            if (AreDependantServicesReady)
            {
                _singularAsyncOperation.Start();
            }
        }

        private async Task Load(IPublicCancellationToken publicCancellationToken)
        {
            IsLoading = true;

            try
            {
                // Items are cleared before the request, so the collection is empty while loading
                // and stays empty if the request fails.
                _items.Clear();

                RequestResult<ProtoJMTraderAccountDealListRes> requestResult = await SendRequest(publicCancellationToken);

                // A failed result is not reported further; only the deals of a successful response
                // are translated and added.
                if (requestResult.Succeed)
                {
                    _items.AddRange(requestResult.Response.Deal.Select(_copyDealTranslator.Translate));
                }

                IsLoading = false;
            }
            catch (OperationCanceledException)
            {
                // Only cancellation is caught here, to reset IsLoading; other exceptions propagate
                // out of Load.
                IsLoading = false;
            }
        }

        private async Task<RequestResult<ProtoJMTraderAccountDealListRes>> SendRequest(
            IPublicCancellationToken publicCancellationToken)
        {
            // The window starts seven days before server time: a server time of 1,000,000,000,000
            // ms gives a from timestamp of 1,000,000,000,000 − 604,800,000 = 999,395,200,000 ms.
            // At most 100 closing deals are requested. The ! on ServerUtcNow relies on Load
            // starting only while the time service is ready.
            var reqMessage = new ProtoJMTraderAccountDealListReq
            {
                TraderLogin = _follower.TraderLogin,
                PlantId = _follower.PlantId,
                ClosingDealsOnly = true,
                FromTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(_timeService.ServerUtcNow!.Value
                    .AddDays(-7)),
                Limit = 100
            };

            return await _cIdCommunicator.SendRequestAsTask<ProtoJMTraderAccountDealListRes>(reqMessage,
                publicCancellationToken);
        }

        /// <summary>
        /// The handlers are removed before the operation is disposed, so a readiness change can no
        /// longer start it.
        /// </summary>
        public void Dispose()
        {
            _cIdCommunicator.IsReadyChanged -= StartAsyncOperationIfReady;
            _timeService.IsReadyChanged -= StartAsyncOperationIfReady;
            _singularAsyncOperation.Dispose();
        }
    }
}
