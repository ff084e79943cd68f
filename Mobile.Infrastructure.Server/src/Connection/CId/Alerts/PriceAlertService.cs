/*
 * Sends create, update and delete requests for price alerts through the CId communicator. Each
 * public method builds the proto alert with the factory and hands it to SendAsync, which applies a
 * 30-second timeout and turns a failed result into null. Each method then maps that null to its
 * own result: a null id, false, or nothing.
 */
using System;
using System.Threading.Tasks;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Server.Connection.CId.Factories;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    /// <summary>
    /// Creates, changes and removes price alerts on the CId server (ProtoCHCrudPriceAlertReq).
    /// </summary>
    public sealed class PriceAlertService : IPriceAlertService
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IProtoCHPriceAlertFactory _priceAlertFactory;

        public PriceAlertService(ICIdCommunicator cIdCommunicator, IProtoCHPriceAlertFactory priceAlertFactory)
        {
            _cIdCommunicator = cIdCommunicator;
            _priceAlertFactory = priceAlertFactory;
        }

        /// <summary>The new alert's id, or null when the server did not store it.</summary>
        public async Task<long?> AddPriceAlertAsync(string symbolName, QuoteType quoteType, ConditionType conditionType, decimal price,
            string alertMessage, bool showAlert, IPublicCancellationToken cancellationToken)
        {
            var response = await SendAsync(ProtoCHCrudOperation.Create,
                _priceAlertFactory.Create(symbolName, quoteType, conditionType, price, alertMessage, showAlert), cancellationToken);
            // Null when the request failed or the response carries no alert.
            return response?.PriceAlert?.Id;
        }

        public async Task<bool> UpdatePriceAlertAsync(IPriceAlert domainObject, decimal price, ConditionType conditionType,
            IPublicCancellationToken cancellationToken)
        {
            // Symbol, quote type, message and show flag come from the existing alert; only price
            // and condition change.
            var response = await SendAsync(ProtoCHCrudOperation.Update,
                _priceAlertFactory.Create(domainObject.Id, domainObject.SymbolName, domainObject.QuoteType, conditionType, price,
                    domainObject.AlertMessage, domainObject.ShowAlert), cancellationToken);
            // True only when the request succeeded with a non-null response.
            return response != null;
        }

        public async Task RemovePriceAlertAsync(IPriceAlert domainObject, IPublicCancellationToken cancellationToken)
        {
            // Sends the full current alert with its id; the response is discarded, so the caller
            // cannot tell whether the server removed it.
            await SendAsync(ProtoCHCrudOperation.Delete,
                _priceAlertFactory.Create(domainObject.Id, domainObject.SymbolName, domainObject.QuoteType, domainObject.ConditionType,
                    domainObject.Price, domainObject.AlertMessage, domainObject.ShowAlert), cancellationToken);
        }

        private async Task<ProtoCHCrudPriceAlertRes> SendAsync(ProtoCHCrudOperation operation, ProtoCHPriceAlert alert,
            IPublicCancellationToken cancellationToken)
        {
            var result = await _cIdCommunicator.SendRequestAsTaskWithTimeout<ProtoCHCrudPriceAlertRes>(
                new ProtoCHCrudPriceAlertReq { Operation = operation, PriceAlert = alert }, Timeout, cancellationToken.SystemThreadingToken);
            // Succeed with a null Response also gives null.
            return result.Succeed ? result.Response : null;
        }
    }
}
