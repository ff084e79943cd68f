/*
 * Answers symbol-info requests that arrive over the message dispatcher. A LoadSymbolInfosMessage
 * starts a repository lookup of the named symbols, then a batched settings promise from the big
 * symbol provider. When that promise completes, each ready symbol becomes a SymbolInfoData, and
 * all of them go out in one LoadedSymbolInfosDataMessage. One cancellation source is shared by
 * both steps; Dispose unsubscribes from the dispatcher and then cancels it, so loads still pending
 * end without a reply.
 */
using System.Linq;
using System.Threading;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.Messages.SymbolsApi;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    /// <inheritdoc cref="IBigSymbolSettingsController"/>
    [Export(InstanceKind.Transient, typeof(IBigSymbolSettingsController))]
    public class BigSymbolSettingsController : IBigSymbolSettingsController
    {
        private readonly IMessageDispatcher _messageDispatcher;
        private readonly IBigSymbolProvider _bigSymbolProvider;
        private readonly ISymbolRepository _symbolRepository;
        /// <summary>
        /// Shared by every load still in flight; once Dispose cancels it, pending loads drop their
        /// results instead of replying.
        /// </summary>
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();

        public BigSymbolSettingsController(IMessageDispatcher messageDispatcher, IBigSymbolProvider bigSymbolProvider,
            ISymbolRepository symbolRepository)
        {
            _messageDispatcher = messageDispatcher;
            _bigSymbolProvider = bigSymbolProvider;
            _symbolRepository = symbolRepository;
            _messageDispatcher.Subscribe<LoadSymbolInfosMessage>(OnLoadSymbolInfos);
        }

        /// <summary>
        /// The token is read before awaiting, so a Dispose during the repository lookup is seen
        /// once the lookup returns. A missing or empty symbol list ends the request without a
        /// reply.
        /// </summary>
        private async void OnLoadSymbolInfos(LoadSymbolInfosMessage message)
        {
            var token = _cancellation.Token;
            var symbolsResult = await _symbolRepository.GetSeveralSymbolModelsByNames(message.SymbolNames,
                new PublicCancellationToken(token));
            var symbols = symbolsResult?.SymbolModels;
            if (token.IsCancellationRequested || symbols == null || symbols.Length == 0)
                return;

            _bigSymbolProvider.GetSeveralSettings(symbols, token).Completed += OnSettingsLoaded;
        }

        private void OnSettingsLoaded(MultiPromiseResult<BigSymbolSettingsDataPromiseResult> result)
        {
            // Symbols that did not become ready in time are left out of the reply.
            var infos = result.Results
                              .Where(settings => settings != null && settings.Succeed)
                              .Select(settings => new SymbolInfoData(settings.Symbol.Name,
                                  (double)settings.Symbol.DigitsInfo.PipSize, settings.Symbol.DigitsInfo.Digits))
                              .ToArray();
            // Nothing is sent when no symbol succeeded or when the controller was disposed while
            // settings were loading.
            if (!_cancellation.IsCancellationRequested && infos.Length > 0)
                _messageDispatcher.Send(new LoadedSymbolInfosDataMessage(infos));
        }

        public void Dispose()
        {
            _messageDispatcher.Unsubscribe<LoadSymbolInfosMessage>(OnLoadSymbolInfos);
            _cancellation.Cancel();
        }
    }
}
