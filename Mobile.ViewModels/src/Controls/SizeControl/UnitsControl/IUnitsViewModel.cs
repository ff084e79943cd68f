/*
 * Size values view model for sizes in units. It declares nothing of its own, so it only tells the
 * units kind apart from lots and stakes.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using System;

namespace Mobile.ViewModels.Controls.SizeControl.UnitsControl
{
    public interface IUnitsViewModel : ISizeValuesViewModel
    {
    }
}
