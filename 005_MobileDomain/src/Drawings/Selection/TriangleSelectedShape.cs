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
        LineRight = 4,
    }
}
