/*
 * Creates, changes and deletes price alerts; each call is awaitable and takes a public
 * cancellation token.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Symbols;
using System.Threading.Tasks;

namespace Mobile.Domain.CId.EmailAlerts
{
    public interface IPriceAlertService
    {
        /// <summary>
        /// The result is a nullable long, so callers must handle a missing value as well as a
        /// number.
        /// </summary>
        Task<long?> AddPriceAlertAsync(string symbolName, QuoteType quoteType, PriceAlerts.ConditionType conditionType, decimal price, string alertMessage, bool showAlert, IPublicCancellationToken cancellationToken);

        Task<bool> UpdatePriceAlertAsync(IPriceAlert domainObject, decimal price, PriceAlerts.ConditionType conditionType, IPublicCancellationToken cancellationToken);

        Task RemovePriceAlertAsync(IPriceAlert domainObject, IPublicCancellationToken cancellationToken);
    }
}
