using System;

namespace Mobile.ViewModels.Controls.Base.TakeProfit
{
    public interface ISymbolTakeProfitViewModel : IDisposable
    {
    }
}
