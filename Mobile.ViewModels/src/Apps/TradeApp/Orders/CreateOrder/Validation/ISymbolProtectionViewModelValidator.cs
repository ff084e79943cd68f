using System;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation
{
    /// <summary>
    /// Validator of a stop loss or take profit editor of one symbol; the editor disposes it.
    /// </summary>
    public interface ISymbolProtectionViewModelValidator : IAbstractValidator, IDisposable
    {
    }
}
