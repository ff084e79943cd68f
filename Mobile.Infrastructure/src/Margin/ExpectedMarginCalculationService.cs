/*
 * Turns a symbol and a list of stakes or volumes into a margin calculation by creating a new
 * promise per call through the injected factory. The promise then does the validation and sends
 * the server request.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Margin
{
    [UsedImplicitly]
    public class ExpectedMarginCalculationService : IExpectedMarginCalculationService
    {
        private readonly IFactory<ExpectedMarginRequest, ICalculateExpectedMarginsPromise> _promiseFactory;

        public ExpectedMarginCalculationService(
            IFactory<ExpectedMarginRequest, ICalculateExpectedMarginsPromise> promiseFactory)
        {
            _promiseFactory = promiseFactory;
        }

        /// <summary>
        /// The stakes are materialised once with ToArray, so the request holds a fixed snapshot,
        /// and Volumes is left null. An empty sequence yields a promise that succeeds with no
        /// margins, and a zero symbolId yields a failed one.
        /// </summary>
        public virtual IPromise<CalculateExpectedMarginsResult> CalculateByStakesAsync(
            IEnumerable<decimal> stakes,
            long symbolId)
        {
            return _promiseFactory.Create(new ExpectedMarginRequest
                                          {
                                              SymbolId = symbolId,
                                              Stakes = stakes.ToArray()
                                          });
        }

        /// <summary>
        /// This mirrors CalculateByStakesAsync, with Volumes set and Stakes left null. Neither
        /// method sets TraderId on the request.
        /// </summary>
        public virtual IPromise<CalculateExpectedMarginsResult> CalculateByVolumesAsync(
            IEnumerable<decimal> volumes,
            long symbolId)
        {
            return _promiseFactory.Create(new ExpectedMarginRequest
                                          {
                                              SymbolId = symbolId,
                                              Volumes = volumes.ToArray()
                                          });
        }
    }
}
