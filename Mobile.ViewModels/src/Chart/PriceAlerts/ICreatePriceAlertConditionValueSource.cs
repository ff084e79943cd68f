/*
 * A per-dependency value source of a price alert condition that can be absent.
 */
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface ICreatePriceAlertConditionValueSource : IValueSourcePerDependency<ConditionType?>
    {
    }
}
