/*
 * Implements IUpdateSymbolsInBlotterFilterService and adds no members of its own.
 */
namespace Mobile.Domain.Blotter.Filter.Update
{
    public class UpdateSymbolsInBlotterFilterService : IUpdateSymbolsInBlotterFilterService
    {
    }
}
