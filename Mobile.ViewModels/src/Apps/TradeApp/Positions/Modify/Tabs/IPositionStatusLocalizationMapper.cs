/*
 * Declares a two-way mapping between position statuses and localized strings, where ToString also
 * accepts a null status.
 */
using Mobile.Domain.Trade;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IPositionStatusLocalizationMapper
    {
        string ToString(PositionStatus? value);
        PositionStatus ToValue(string value);
    }
}
