/*
 * Marker validator interface for the history filter, adding no members.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    public interface IHistoryFilterViewModelValidator : IAbstractValidator
    {
    }
}
