/*
 * Declares a disposable service that exposes a single decimal Value.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
    public interface IUISizeValueContextService: IDisposable
    {
        decimal Value { get; }
    }
}
