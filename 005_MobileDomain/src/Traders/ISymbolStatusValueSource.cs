using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Domain.Traders
{
    public interface ISymbolStatusValueSource
    {
        void Dispose();
    }
}
