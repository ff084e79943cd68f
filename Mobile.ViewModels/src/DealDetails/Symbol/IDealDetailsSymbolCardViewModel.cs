/*
 * Symbol card: the titled name and description of the deal's symbol plus opening and closing
 * directions, the closing one behind a visibility flag.
 */
using System.ComponentModel;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.DealDetails.Symbol
{
	public interface IDealDetailsSymbolCardViewModel : IViewModel, INotifyPropertyChanged
	{
		string SymbolNameTitle { get; }
		string SymbolDescriptionTitle { get; }
		string SymbolName { get; }
		string SymbolDescription { get; }

		string OpeningDirection { get; }
		string ClosingDirection { get; }
		bool IsClosingDirectionVisible { get; }
	}
}
