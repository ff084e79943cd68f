namespace Mobile.Domain.Drawings.Selection
{
    /// <summary>
    /// Selectable triangle corners.
    /// </summary>
    public enum TriangleSelectedShape
    {
        A = 0,
        B = 1,
        C = 2,
        Frame = 3,
        // The last point placed, which a newly placed triangle starts with selected (as a trend line its end).
        LineRight = C,
    }
}
