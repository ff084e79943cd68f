/*
 * Maps a deposit currency code to the minimum free margin an account needs for the tutorial, using
 * a fixed table built per instance.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Transient, typeof(IMinimumFreeMarginForTutorialService))]
    public class MinimumFreeMarginForTutorialService : IMinimumFreeMarginForTutorialService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MinimumFreeMarginForTutorialService");

        /// <summary>
        /// Lookup uses the default ordinal, case-sensitive string comparer, so "usd" has no entry.
        /// </summary>
        private readonly IDictionary<string, decimal> _currencyAndMinimumFreeMarginAccordance = new Dictionary<string, decimal>
        {
            {"BTC", 0.004m},
            {"USD", 200m},
            {"EUR", 200m},
            {"AUD", 200m},
            {"CAD", 200m},
            {"CHF", 200m},
            {"GBP", 200m},
            {"SGD", 200m},
            {"PLN", 10_000m},
            {"THB", 10_000m},
            {"RUB", 10_000m},
            {"JPY", 10_000m},
        };

        public decimal Get(string depositCurrency)
        {
            // An unknown currency is logged as a developer error and yields 0 instead of throwing.
            // A null code makes ContainsKey throw ArgumentNullException.
            if (!_currencyAndMinimumFreeMarginAccordance.ContainsKey(depositCurrency))
            {
                _logger.DevError("Has not minimum balance for currency: " + depositCurrency);
                return 0;
            }

            return _currencyAndMinimumFreeMarginAccordance[depositCurrency];
        }
    }
}
