using System;
using Mobile.Domain.Sizes;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    /// <summary>
    /// The size kind the UI shows for the symbol of a symbol context.
    /// </summary>
    public interface IUISizeKindValueSource : IValueSource<UISizeKind>, IDisposable
    {
    }
}
