/*
 * Carries initialisation values for the Automate page: an optional algorithm to open directly and
 * an optional app to return to on back.
 */
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Apps.Automate
{
	public class AutomateAppViewModelParameters
	{
		public AutomateAppViewModelParameters()
		{
		}

		public AutomateAppViewModelParameters(long? algorithmId)
		{
			AlgorithmId = algorithmId;
		}

		public AutomateAppViewModelParameters(long? algorithmId, AppKind? appForBackNavigation)
		{
			AlgorithmId = algorithmId;
			AppForBackNavigation = appForBackNavigation;
		}

		public long? AlgorithmId { get; set; }

		/// <summary>
		/// Null leaves the Automate page's earlier back-navigation target unchanged.
		/// </summary>
		public AppKind? AppForBackNavigation { get; set; }
	}
}
