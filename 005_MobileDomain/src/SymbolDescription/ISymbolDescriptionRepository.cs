using Mobile.Domain.Application.Ready;
using System;

namespace Mobile.Domain.SymbolDescription
{
    public interface ISymbolDescriptionRepository : IReadyStatusProvider
    {
    }
}
