/*
 * Declares a disposable price alert draft that is itself an IPriceAlert, whose price and condition
 * change together through Update.
 */
using System;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface IPriceAlertPrototype : IPriceAlert, IDisposable
    {
        void Update(decimal price, ConditionType condition);
    }
}
