/*
 * Declares no members; UpdateSymbolsInBlotterFilterService implements it.
 */
using System;

namespace Mobile.Domain.Blotter.Filter.Update
{
    public interface IUpdateSymbolsInBlotterFilterService
    {
    }
}
