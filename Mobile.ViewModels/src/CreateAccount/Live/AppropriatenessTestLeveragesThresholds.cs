/*
 * Leverage caps: 500 after a passed appropriateness test, 30 after a failed one.
 */
namespace Mobile.ViewModels.CreateAccount.Live
{
	public static class AppropriatenessTestLeveragesThresholds
	{
		public const int MaxLeverageIfAppropriatenessTestPassed = 500;
		public const int MaxLeverageIfAppropriatenessTestFailed = 30;
	}
}
