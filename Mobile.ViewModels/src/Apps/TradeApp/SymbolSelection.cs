/*
 * Two-state switch passed to light symbol row creation; Disabled is value zero.
 */
namespace Mobile.ViewModels.Apps.TradeApp
{
	public enum SymbolSelection
	{
		Disabled,
		Enabled
	}

}
