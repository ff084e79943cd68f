/*
 * Holds the startup link: TryToSetLink may store one, and ResetLink clears it.
 */
namespace Mobile.ViewModels.Services.Navigation
{
	public interface IStartupLinkProvider
	{
		string Link { get; }
		void TryToSetLink(string link);
		void ResetLink();
	}
}
