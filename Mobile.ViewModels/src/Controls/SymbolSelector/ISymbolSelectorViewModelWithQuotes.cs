/*
 * Adds a quotes text for the selected symbol to the picker contract.
 */
namespace Mobile.ViewModels.Controls.SymbolSelector
{
	public interface ISymbolSelectorViewModelWithQuotes : ISymbolSelectorViewModel
	{
		string SelectedSymbolQuotes { get; }
	}
}
