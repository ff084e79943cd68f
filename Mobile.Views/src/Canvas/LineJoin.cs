/*
 * Lists how stroked segments meet at corners: miter, round or bevel.
 */
namespace Mobile.Views.Canvas
{
    public enum LineJoin
    {
        Miter,
        Round,
        Bevel
    }
}
