/*
 * Inclusive range test that accepts the two edges in either order: 5 lies between 10 and 1, and
 * NaN never lies between anything.
 */
namespace Mobile.ViewModels.Chart.Extensions
{
	public static class DoubleExtensions
	{
		public static bool IsBetween(this double number, double oneEdge, double anotherEdge)
		{
			var firstCondition = number >= oneEdge && number <= anotherEdge;
			var secondCondition = number <= oneEdge && number >= anotherEdge;
			
			return firstCondition || secondCondition;
		}
	}
}
