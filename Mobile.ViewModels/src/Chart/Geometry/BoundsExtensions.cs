/*
 * Folds any number of bounds in one pass, taking the least left and top and the greatest right and
 * bottom.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.Geometry
{
	public static class BoundsExtensions
	{
		/// <summary>
		/// The smallest bounds that hold all the given ones.
		/// </summary>
		public static Bounds Combine(this IEnumerable<Bounds> bounds)
		{
			// For an empty sequence these seeds come back unchanged, leaving Left above Right, so
			// Contains matches nothing.
			double left = double.MaxValue, top = double.MaxValue, right = double.MinValue, bottom = double.MinValue;
			foreach (var item in bounds)
			{
				left = Math.Min(left, item.Left);
				top = Math.Min(top, item.Top);
				right = Math.Max(right, item.Right);
				bottom = Math.Max(bottom, item.Bottom);
			}
			return Bounds.CreateByRectCoordinates(left, top, right, bottom);
		}
	}
}
