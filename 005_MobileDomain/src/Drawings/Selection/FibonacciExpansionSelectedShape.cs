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
        Left = 4,
    }
}
