/*
 * Reads and writes the stored AppKind of the last shown app.
 */
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface ILastShownAppPersistenceService
	{
		AppKind AppKind { get; set; }
	}
}
