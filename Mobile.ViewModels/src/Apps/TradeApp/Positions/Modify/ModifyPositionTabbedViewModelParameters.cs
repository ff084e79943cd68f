/*
 * Holds the position id, a symbol name and the full-screen chart flag for the modify-position
 * screen, and preselects the Modify tab by default.
 */
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
	public class ModifyPositionTabbedViewModelParameters : TabbedViewModelInitParameters<ModifyPositionTabs>
	{
		public ModifyPositionTabbedViewModelParameters()
		{
			DesiredTabKind = ModifyPositionTabs.Modify;
		}

		public long PositionId { get; set; }
		public string SymbolName { get; set; }
		public bool IsOpenedFromFullScreenChart { get; set; }
	}
}
