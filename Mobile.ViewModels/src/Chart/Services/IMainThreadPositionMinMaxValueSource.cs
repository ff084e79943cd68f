/*
 * Value source of a nullable MinMax; it declares no members of its own.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Services
{
    public interface IMainThreadPositionMinMaxValueSource : IValueSourcePerDependency<MinMax?>
    {
    }
}
