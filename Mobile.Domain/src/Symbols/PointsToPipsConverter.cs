/*
 * Implements the member-less IPointsToPipsConverter, so it needs no body.
 */
namespace Mobile.Domain.Symbols
{
    public class PointsToPipsConverter : IPointsToPipsConverter
    {
    }
}
