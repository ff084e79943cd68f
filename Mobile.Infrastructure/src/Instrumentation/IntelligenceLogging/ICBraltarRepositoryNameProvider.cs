/*
 * Supplies the repository name and a short application version string.
 */
namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
	public interface ICBraltarRepositoryNameProvider
	{
		string GetRepositoryName();

		string GetShortApplicationVersion();
	}
}
