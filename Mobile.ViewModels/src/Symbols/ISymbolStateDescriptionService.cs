/*
 * Service that takes a SymbolState to describe and returns nothing.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Symbols
{
    public interface ISymbolStateDescriptionService
    {
        void DescribeSymbolState(SymbolState symbolState);
    }
}
