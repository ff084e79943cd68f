using System;

namespace Mobile.Domain.SymbolDescription
{
    /// <summary>A symbol's description text (HTML) and its logo image.</summary>
    public interface ISymbolDescription
    {
        string DescriptionHtml { get; }

        /// <summary>Null or empty when the symbol has no image.</summary>
        byte[] ImageByteArray { get; }
    }
}
