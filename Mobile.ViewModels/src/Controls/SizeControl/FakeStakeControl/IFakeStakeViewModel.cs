/*
 * Lots view model variant for the fake stake control, with its own label text.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.LotsControl;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl.FakeStakeControl
{
    public interface IFakeStakeViewModel : ILotsViewModel
    {
        /// <summary>
        /// Hides the size-values Label, so a caller typed as this interface reads this one.
        /// </summary>
        string Label { get; }
    }
}
