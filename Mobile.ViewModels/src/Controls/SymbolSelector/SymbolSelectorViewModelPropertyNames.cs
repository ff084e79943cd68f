namespace Mobile.ViewModels.Controls.SymbolSelector
{
    /// <summary>
    /// Names of the bindable properties of the symbol selector.
    /// </summary>
    public static class SymbolSelectorViewModelPropertyNames
    {
        public const string Symbols = nameof(Symbols);
        public const string SelectedSymbol = nameof(SelectedSymbol);
        public const string SelectedSymbolQuotes = nameof(SelectedSymbolQuotes);
    }
}
