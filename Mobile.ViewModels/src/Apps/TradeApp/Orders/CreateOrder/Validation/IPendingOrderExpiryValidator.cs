using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation
{
    /// <summary>
    /// Checks a pending order's expiry date and time; an error text, or null when valid.
    /// The checks may only run once IsReady is true.
    /// </summary>
    public interface IPendingOrderExpiryValidator
    {
        bool IsReady { get; }

        event Action IsReadyChanged;

        string? ValidateDate(bool isEnabled, DateTime date);

        string? ValidateTime(bool isEnabled, DateTime date, TimeSpan time);
    }
}
