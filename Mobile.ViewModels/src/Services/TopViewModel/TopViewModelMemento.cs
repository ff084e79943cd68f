/*
 * A memento holding which app is current, as an AppKind.
 */
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Services.TopViewModel
{
	public class TopViewModelMemento
	{
		public AppKind CurrentApp { get; set; }
	}
}
