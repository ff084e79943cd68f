namespace Mobile.Domain.Drawings.Selection
{
    /// <summary>
    /// Selectable expansion anchors.
    /// </summary>
    public enum FibonacciExpansionSelectedShape
    {
        A = 0,
        B = 1,
        C = 2,
        Frame = 3,
        APoint = A,
        BPoint = B,
        CPoint = C,
        // The last point placed, which a newly placed expansion starts with selected (as a trend line its end).
        Left = C,
    }
}
