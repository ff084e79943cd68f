/*
 * Turns a nullable percentage from a wrapped source into display text. It invalidates whenever the
 * wrapped source does and disposes that source on Dispose.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Profit
{
    public class FormatAsPercentsValueSource : ValueSourcePerDependency<string>
    {
        private readonly IValueSourcePerDependency<decimal?> _percentsValueSource;

        public FormatAsPercentsValueSource(IValueSourcePerDependency<decimal?> percentsValueSource)
        {
            _percentsValueSource = percentsValueSource;
            _percentsValueSource.Invalidated += Invalidate;
        }

        /// <summary>
        /// Owns the wrapped source and disposes it.
        /// </summary>
        public override void Dispose()
        {
            _percentsValueSource.Invalidated -= Invalidate;
            _percentsValueSource.Dispose();
            base.Dispose();
        }

        protected override string CalculateValue()
        {
            var percents = _percentsValueSource.Value;
            // The format 0.## keeps at most two decimals and drops trailing zeros, using the
            // current culture's separator. For example, 12.5 gives "12.5%" and 3.456 gives
            // "3.46%". A null input stays null rather than becoming an empty string.
            return percents == null ? null : $"{percents:0.##}%";
        }
    }
}
