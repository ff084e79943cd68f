/*
 * Per-dependency value source contract that yields a ReferMenuType and adds no members.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.Menu.Items.Refer
{
    public interface IReferMenuTypeValueSource : IValueSourcePerDependency<ReferMenuType>
    {
    }
}
