/*
 * Keeps the blotter filter for the current trader's broker in sync with the server. A singular
 * async operation loads the filter once the communicator and the current trader account are both
 * ready, and it is restarted by their readiness changes and by Refresh. Each run first clears
 * Filter and IsReady, so consumers see a not-ready state until a load succeeds. UpdateFilterAsync
 * sends a new filter and, on success, keeps the caller's copy and raises FilterUpdated. Filters
 * pushed by the server replace Filter only while the repository is ready.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Blotter;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Domain.User;
using Mobile.Infrastructure.Blotter.Translators;



namespace Mobile.Infrastructure.Blotter.Filter
{
    [Export(typeof(IBlotterFilterRepository))]
    public class BlotterFilterRepository : ReadyStatusProviderBase, IIsReadyChangedListener, IDisposable, IBlotterFilterRepository
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly PrivateCancellationToken _disposeToken;
        private readonly IDisposable _protoFilterUpdateEventSubscription;
        /// <summary>
        /// Runs Start; the constructor, Refresh and readiness changes all go through this
        /// operation.
        /// </summary>
        private readonly ISingularAsyncOperation _requestOperation;
        private readonly IBlotterFilterTranslator _translator;

        /// <summary>
        /// True when the last successful load returned a filter.
        /// </summary>
        private bool _isFilterInitialized;
        private bool _isLoading;



        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BlotterFilterRepository));



        public BlotterFilterRepository(
            ICIdCommunicator cIdCommunicator,
            IBlotterFilterTranslator translator,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ICurrentTraderAccountProvider currentTraderAccountProvider) 
            : base(ThreadKind.Main)
        {
            ThreadAssert.IsMain();

            _cIdCommunicator = cIdCommunicator;
            _translator = translator;
            _currentTraderAccountProvider = currentTraderAccountProvider;

            // Both providers report readiness changes to OnIsReadyChanged, which restarts the
            // load.
            _cIdCommunicator.IsReadyChangedEvent.AddListener(this, true);
            _currentTraderAccountProvider.IsReadyChangedEvent.AddListener(this, true);
            // The returned subscription is disposed in Dispose, which stops handling of server
            // pushes.
            _protoFilterUpdateEventSubscription = _cIdCommunicator.RegisterCallback<ProtoBlotterFilterUpdateEvent>(OnProtoBlotterFilterUpdateEvent);

            _disposeToken = new PrivateCancellationToken();
            _requestOperation = singularAsyncOperationFactory.Create("BlotterFilterRepository", Start);
            // Starts the first load during construction; if the dependencies are not ready yet,
            // Start returns early and a later readiness change retries.
            _requestOperation.Start();
        }



        public event Action IsLoadingChanged;
        public IBlotterFilter Filter { get; private set; }
        public event Action FilterUpdated;



        #region IBlotterFilterRepository

        public async Task<bool> UpdateFilterAsync(IBlotterFilter filter, IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            // Without a current trader account, no request is sent and the update reports failure.
            if (_currentTraderAccountProvider.CurrentTraderAccount == null)
            {
                return false;
            }

            var protoFilter = _translator.ToProto(filter);
            var currentBrokerName = _currentTraderAccountProvider.CurrentTraderAccount.BrokerName;
            var result = await SendUpdateFilterRequestAsync(protoFilter, currentBrokerName, cancellationToken);
            // Filter is replaced only after the server accepts the change; on failure the previous
            // filter stays.
            if (result.Succeed)
            {
                _logger.Info("Use local copy of filter");
                Filter = filter;
                FilterUpdated.Raise();
            }
            
            return result.Succeed;
        }

        public void Refresh()
        {
            _requestOperation.Start();
        }

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                // Assigning the same value again raises nothing.
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                IsLoadingChanged.Raise();
            }
        }

        #endregion



        #region IBlotterStateProvider

        public bool IsFilterInitialized
        {
            get { return _isFilterInitialized; }
            private set
            {
                // Unlike IsLoading, this raises IsFilterInitializedChanged on every assignment,
                // even when the value is unchanged.
                _isFilterInitialized = value;
                IsFilterInitializedChanged.Raise();
            }
        }

        public event Action IsFilterInitializedChanged;

        #endregion



        #region IIsReadyChangedListener

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            // Any readiness change of either provider, up or down, restarts the load from a reset
            // state.
            _requestOperation.Start();
        }

        #endregion



        private Task<RequestResult<ProtoBlotterFilterUpdateRes>> SendUpdateFilterRequestAsync(
            ProtoBlotterFilter protoFilter, 
            string currentBrokerName,
            IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoBlotterFilterUpdateReq
            {
                Filter = protoFilter,
                BrokerNameForSignalData = currentBrokerName
            };

            return _cIdCommunicator.SendRequestAsTask<ProtoBlotterFilterUpdateRes>(request, cancellationToken);
        }

        private void OnProtoBlotterFilterUpdateEvent(ProtoBlotterFilterUpdateEvent proto, string cmdId)
        {
            ThreadAssert.IsMain();

            // Pushed filters are dropped while a load is pending or after it has failed, since
            // IsReady is false in both cases.
            if (!IsReady)
            {
                return;
            }

            _logger.Info("Use filter from update event");
            Filter = _translator.ToDomain(proto.Filter);
        }

        private async Task Start(IPublicCancellationToken token)
        {
            ThreadAssert.IsMain();

            // Resetting first means a restart caused by a readiness drop leaves the repository not
            // ready and without a filter.
            ResetState();
            if (_cIdCommunicator.IsNotReady() || _currentTraderAccountProvider.IsNotReady())
            {
                return;
            }

            IsLoading = true;
            var getResponseResult = await TryToGetFilterAsync(token, _currentTraderAccountProvider.CurrentTraderAccount.NotNull().BrokerName);
            if (!getResponseResult.Succeed)
            {
                // A failed request leaves IsReady false and Filter null until the next Start.
                IsLoading = false;
                return;
            }

            Filter = _translator.ToDomain(getResponseResult.Response.Filter);
            // A successful response without a filter still makes the repository ready: Filter is
            // whatever the translator returns for it, and IsFilterInitialized becomes false.
            IsFilterInitialized = getResponseResult.Response.Filter != null;
            IsReady = true;
            IsLoading = false;
        }

        private async Task<RequestResult<ProtoBlotterFilterGetRes>> TryToGetFilterAsync(IPublicCancellationToken token, string currentBrokerName)
        {
            var request = new ProtoBlotterFilterGetReq
            {
                BrokerNameForSignalData = currentBrokerName
            };

            return await _cIdCommunicator.SendRequestAsTask<ProtoBlotterFilterGetRes>(request, token);
        }

        private void ResetState()
        {
            IsReady = false;
            Filter = null;
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            // Listeners are removed first, so no readiness change can restart the operation during
            // teardown.
            _cIdCommunicator.IsReadyChangedEvent.RemoveListener(this);
            _currentTraderAccountProvider.IsReadyChangedEvent.RemoveListener(this);
            _protoFilterUpdateEventSubscription.Dispose();
            // Cancels any running load before the operation is disposed.
            _requestOperation.Cancel();
            _requestOperation.Dispose();
            _disposeToken.Cancel();
        }
    }
}
