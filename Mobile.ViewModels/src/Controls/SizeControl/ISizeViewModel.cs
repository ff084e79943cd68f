/*
 * Describes the whole size control: a thread-safe UI size kind, the values view model that edits
 * the size, validation, and disposal.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.FakeStakeControl;
using Mobile.ViewModels.Controls.SizeControl.LotsControl;
using Mobile.ViewModels.Controls.SizeControl.StakeControl;
using Mobile.ViewModels.Controls.SizeControl.UnitsControl;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using System;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface ISizeViewModel : IDisposable, IViewModelWithValidation
    {
        /// <summary>
        /// Which kind of size the control shows, as a thread-safe value the UI can bind to.
        /// </summary>
        IThreadSafeValueSourceViewModel<UISizeKind> Kind { get; }
        ISizeValuesViewModel SizeValuesViewModel { get; }
    }
}
