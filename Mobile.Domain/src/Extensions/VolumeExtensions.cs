using Mobile.Domain.Symbols;

namespace Mobile.Domain.Extensions
{
    public static class VolumeExtensions
    {
        /// <summary>
        /// A volume in lots of the symbol; with no lot size the volume itself.
        /// </summary>
        public static decimal ToQuantity(this decimal volume, ISymbol symbol)
        {
            return symbol.LotSize != 0 ? volume / symbol.LotSize : volume;
        }
    }
}
