using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Extensions
{
    public static class PointExtensions
    {
        /// <summary>
        /// A detached copy, so a message never shares a point object with either thread's drawing.
        /// </summary>
        public static IPoint Clone(this IPoint point)
        {
            return new Point(point.Price, point.DateTime);
        }
    }
}
