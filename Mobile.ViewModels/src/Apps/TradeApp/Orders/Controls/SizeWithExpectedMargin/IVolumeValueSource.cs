/*
 * String value source for the order volume text; adds no members.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    public interface IVolumeValueSource : IValueSource<string>
    {
    }
}
