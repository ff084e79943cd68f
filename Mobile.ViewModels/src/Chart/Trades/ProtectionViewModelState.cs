/*
 * No explicit values are set, so the members run 0–5 in order; reordering them changes their
 * numbers.
 */
namespace Mobile.ViewModels.Chart.Trades
{
	public enum ProtectionViewModelState
	{
		NotExistedNotVisible,
		NotExistedVisible,
		Dragging,
		Applying,
		ExistedVisible,
		InvalidExpanded
	}
}
