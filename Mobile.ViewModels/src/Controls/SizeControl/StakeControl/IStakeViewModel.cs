/*
 * Size values view model for sizes entered as stakes. It adds no members, so the type only marks
 * the stake kind.
 */
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;
using System;

namespace Mobile.ViewModels.Controls.SizeControl.StakeControl
{
    public interface IStakeViewModel : ISizeValuesViewModel
    {
    }
}
