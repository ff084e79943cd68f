/*
 * Marks every index that is a multiple of the grid spacing; zero spacing throws.
 */
namespace Mobile.ViewModels.Chart.Extensions
{
	public static class IndexExtensions
	{
		public static bool IsGridIndex(this int index, int indexDistanceForVerticalGridLines)
		{
			return index % indexDistanceForVerticalGridLines == 0;
		}
	}
}
