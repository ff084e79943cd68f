/*
 * Marker contract for the stop-loss validator used when a position is modified. It adds nothing to
 * the shared protection validator, so every such validator is disposable.
 */
using Core.Container;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;
using Mobile.ViewModels.Controls.Protections.Validation.Price;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionStopLossViewModelValidator : IModifyPositionProtectionViewModelValidator
    {
    }
}
