/*
 * Stores the last shown app kind, with Watchlist as the value before anything is saved.
 */
using Mobile.Domain.Persistence;
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Services.Navigation
{
	public class LastShownAppMemento : IRootMemento, IStorableMemento
	{
		public LastShownAppMemento()
		{
			AppKind = AppKind.Watchlist;
		}

		public AppKind AppKind { get; set; }
	}
}
