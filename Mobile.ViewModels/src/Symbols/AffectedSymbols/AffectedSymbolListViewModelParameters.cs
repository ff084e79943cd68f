namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    public class AffectedSymbolListViewModelParameters
    {
        /// <summary>
        /// Asset name; the list shows the symbols that have it as base or quote asset.
        /// </summary>
        public string Currency { get; set; }
    }
}
