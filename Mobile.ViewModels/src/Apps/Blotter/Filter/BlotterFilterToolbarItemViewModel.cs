/*
 * Toolbar entry of kind Filter whose navigation target is FilterEventsViewModel, given as the base
 * class's type argument. Navigation itself is handled by the base class through the two services
 * passed to it.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
	/// <summary>
	/// Opens the blotter's event filter page.
	/// </summary>
	public sealed class BlotterFilterToolbarItemViewModel : NavigationToolbarItemBase<FilterEventsViewModel>, IBlotterFilterToolbarItemViewModel
	{
		public BlotterFilterToolbarItemViewModel(INavigationService navigationService, INavigationCommandFactory navigationCommandFactory)
			: base(TabToolbarItemKind.Filter, navigationService, navigationCommandFactory)
		{
		}

		/// <summary>
		/// Read from MobileStrings on each access; nothing is stored in this class.
		/// </summary>
		public override string Title => MobileStrings.FilterEvents;
	}
}
