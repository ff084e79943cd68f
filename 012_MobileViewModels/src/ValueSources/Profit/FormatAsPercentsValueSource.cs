using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Profit
{
    public class FormatAsPercentsValueSource : ValueSourcePerDependency<string>
    {
        private readonly IValueSourcePerDependency<decimal?> _percentsValueSource;

        protected override string CalculateValue()
        {
            var percents = _percentsValueSource.Value;
            // Keeps at most two decimals and uses the current culture, so 12.5 gives "12.5%" and 3
            // gives "3%". No value gives null.
            return percents == null ? null : $"{percents:0.##}%";
        }
    }
}
