/*
 * Contract for the equity stop-loss validator; implementers must also be disposable.
 */
using System;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss
{
    public interface ISetEquityStopLossViewModelValidator : IAbstractValidator, IDisposable
    {
    }
}
