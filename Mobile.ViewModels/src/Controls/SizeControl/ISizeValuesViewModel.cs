/*
 * Shared contract of the lots, units and stake view models: an editable optional size, its label,
 * its constraints, a thread-safe list of predefined sizes, and validation.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface ISizeValuesViewModel : IViewModelWithValidation
    {
        string Label { get; }
        /// <summary>
        /// This is nullable, so a control may have no predefined list at all.
        /// </summary>
        IThreadSafeValueSourceViewModel<IEnumerable<SizeControlItem>>? PredefinedValues { get; }
        decimal? Value { get; set; }
        ISizeConstraints? Constraints { get; }
    }
}
