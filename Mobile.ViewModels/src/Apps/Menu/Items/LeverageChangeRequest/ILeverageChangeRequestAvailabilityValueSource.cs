/*
 * Value source contract that yields a bool for leverage change availability.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.Menu.Items.LeverageChangeRequest
{
    public interface ILeverageChangeRequestAvailabilityValueSource : IValueSource<bool>
    {
    }
}
