/*
 * Validator contract for the create-alert content that its owner disposes.
 */
using System;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation
{
    public interface ICreateNewAlertContentViewModelValidator : IAbstractValidator, IDisposable
    {
    }
}
