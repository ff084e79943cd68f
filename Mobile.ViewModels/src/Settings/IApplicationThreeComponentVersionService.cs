/*
 * Exposes the application version as a string.
 */
namespace Mobile.ViewModels.Settings
{
	public interface IApplicationThreeComponentVersionService
	{
		string Version { get; }
	}
}
