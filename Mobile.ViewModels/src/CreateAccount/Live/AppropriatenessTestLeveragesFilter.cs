using System.Linq;

namespace Mobile.ViewModels.CreateAccount.Live
{
	/// <summary>
	/// Without a passed appropriateness test only leverages up to the lower threshold are offered.
	/// </summary>
	public class AppropriatenessTestLeveragesFilter : IAppropriatenessTestLeveragesFilter
	{
		public int[] Filter(int[] allowedLeverages)
		{
			return allowedLeverages
				.Where(leverage => leverage <= AppropriatenessTestLeveragesThresholds.MaxLeverageIfAppropriatenessTestFailed)
				.ToArray();
		}
	}
}
