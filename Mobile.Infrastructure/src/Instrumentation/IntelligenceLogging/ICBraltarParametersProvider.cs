/*
 * Gives the cap on similar errors sent, and a URL chosen by description.
 */
namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
	public interface ICBraltarParametersProvider
	{
		uint MaximumSimilarErrorsSent { get; }

		string GetUrl(string description);
	}
}
