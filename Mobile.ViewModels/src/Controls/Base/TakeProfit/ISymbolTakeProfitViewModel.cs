/*
 * Take-profit view model for one symbol; it adds nothing beyond its base interfaces.
 */
using System;

namespace Mobile.ViewModels.Controls.Base.TakeProfit
{
    public interface ISymbolTakeProfitViewModel : ISymbolProtectionViewModel, IProtectionViewModel, IDisposable
    {
    }
}
