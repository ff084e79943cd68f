namespace Mobile.ViewModels.CreateAccount.Live
{
	/// <summary>
	/// This filter applies appropriateness test leverage thresholds.
	/// </summary>
	public interface IAppropriatenessTestLeveragesFilter
	{
		/// <summary>
		/// Applies filtering.
		/// </summary>
		/// <param name="allowedLeverages">Leverages from ILeveragesContainer.</param>
		/// <returns>Filtered array of leverages.</returns>
		int[] Filter(int[] allowedLeverages);
	}
}
