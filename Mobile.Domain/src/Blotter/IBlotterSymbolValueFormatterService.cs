using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Blotter
{
    public interface IBlotterSymbolValueFormatterService
    {
        /// <summary>A price of the named symbol, formatted with the symbol's digits; null for no value.</summary>
        Task<string> Format(string symbolName, decimal? value, IPublicCancellationToken cancellationToken);
    }
}
