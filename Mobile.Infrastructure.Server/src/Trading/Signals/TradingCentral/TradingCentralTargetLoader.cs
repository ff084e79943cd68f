/*
 * Builds one request per call from the given symbol aliases and term, and sends it through the CId
 * communicator with the caller's token. Each returned entry is mapped through the targets
 * translator. Readiness mirrors the communicator: it is copied once at construction and again on
 * every change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Trading.Signals;
using Mobile.Domain.Trading.Signals.TradingCentral;

namespace Mobile.Infrastructure.Server.Trading.Signals.TradingCentral
{
    /// <summary>
    /// Loads the Trading Central targets of several symbols for one term from the CId server
    /// (ProtoCIDGetTradingCentralReq); ready while the CId communicator is ready.
    /// </summary>
    public class TradingCentralTargetLoader : ReadyStatusProviderBase, ITradingCentralTargetLoader
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ITradingCentralTargetsTranslator _translator;

        public TradingCentralTargetLoader(ICIdCommunicator cIdCommunicator, ITradingCentralTargetsTranslator translator)
        {
            _cIdCommunicator = cIdCommunicator;
            _translator = translator;
            // The handler is attached before the first copy, so a change that happens between the
            // two lines is not missed.
            _cIdCommunicator.IsReadyChanged += () => IsReady = _cIdCommunicator.IsReady;
            IsReady = _cIdCommunicator.IsReady;
        }

        public async Task<TradingCentralTargetDownloadResult> LoadAsync(IEnumerable<string> symbolAliases, TargetTerm targetTerm, CancellationToken cancellationToken)
        {
            var request = new ProtoCIDGetTradingCentralReq
            {
                Term = targetTerm == TargetTerm.Medium
                    ? ProtoCIDAnalyticalDataTargetTerm.CIdTcSignalTargetTermMedium
                    : ProtoCIDAnalyticalDataTargetTerm.CIdTcSignalTargetTermShort
            };
            request.Symbol.AddRange(symbolAliases);
            var result = await _cIdCommunicator.SendRequestAsTask<ProtoCIDGetTradingCentralRes>(request, cancellationToken);
            // A failed result gives a Failure value with no targets.
            if (!result.Succeed)
            {
                return new TradingCentralTargetDownloadResult.Failure();
            }
            // Entries are translated in the order the server sent them and copied into an array.
            return new TradingCentralTargetDownloadResult.Success(result.Response.TradingCentral.Select(_translator.ToDomain).ToArray());
        }
    }
}
