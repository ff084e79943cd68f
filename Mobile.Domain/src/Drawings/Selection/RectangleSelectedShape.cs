/*
 * Numbers rectangle handles for selection; the named aliases reuse the letter values, so a switch
 * cannot list both.
 */
namespace Mobile.Domain.Drawings.Selection
{
    /// <summary>
    /// Selectable rectangle handles and the whole frame.
    /// </summary>
    public enum RectangleSelectedShape
    {
        A = 0,
        A1 = 1,
        B = 2,
        B1 = 3,
        C = 4,
        C1 = 5,
        D = 6,
        D1 = 7,
        O = 8,
        Frame = 9,
        /// <summary>
        /// Corners are A and C, and A1 to D1 are edge midpoints.
        /// </summary>
        TopLeftPoint = A,
        BottomRightPoint = C,
        LeftCenter = A1,
        CenterBottom = B1,
        RightCenter = C1,
        CenterTop = D1
    }
}
