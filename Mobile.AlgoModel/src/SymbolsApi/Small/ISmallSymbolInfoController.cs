/*
 * A disposable controller that loads info for one or more symbol names.
 */
using System;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    public interface ISmallSymbolInfoController : IDisposable
    {
        void Load(params string[] symbolNames);
    }
}
