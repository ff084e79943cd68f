/*
 * Stores the startup source from a link and a push event, read back as a main source and an
 * additional source.
 */
namespace Mobile.ViewModels.Services.Navigation
{
	public interface IStartupSourceProvider
	{
		string MainSource { get; }
		string AdditionalSource { get; }

		void SetSource(string link, string pushEvent);
	}
}
