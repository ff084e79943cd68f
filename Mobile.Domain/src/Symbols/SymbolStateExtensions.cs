/*
 * Only Offline counts as disabled and gets a tooltip, the localized offline text. Every other
 * state gets an empty string.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Domain.Symbols
{
    public static class SymbolStateExtensions
    {
        public static bool IsSymbolDisabled(this SymbolState symbolState)
        {
            return symbolState == SymbolState.Offline;
        }

        public static string ToToolTip(this SymbolState symbolState)
        {
            return symbolState == SymbolState.Offline ? MobileStrings.SymbolState_Offline : string.Empty;
        }
    }
}
