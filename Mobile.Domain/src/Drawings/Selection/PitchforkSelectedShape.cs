namespace Mobile.Domain.Drawings.Selection
{
    /// <summary>
    /// Selectable pitchfork handles; D is a handle beyond the three anchors.
    /// </summary>
    public enum PitchforkSelectedShape
    {
        A = 0,
        B = 1,
        C = 2,
        D = 3,
        Frame = 4,
        // The last point placed, which a newly placed pitchfork starts with selected (as a trend line its end).
        DownLine = C,
    }
}
