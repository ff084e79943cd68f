namespace Mobile.Domain.Drawings.Selection
{
    /// <summary>
    /// Channel parts that can be selected; AdditionalMiddle is on the parallel line.
    /// </summary>
    public enum EquidistantPriceChannelSelectedShape
    {
        Start = 0,
        Middle = 1,
        End = 2,
        AdditionalMiddle = 3,
        Frame = 4,
        StartPoint = Start,
        EndPoint = End,
        DeviationPip = AdditionalMiddle,
        // The lower line's marker, set by the last point placed, which a newly placed channel starts with selected.
        LowerLinePoint2 = AdditionalMiddle,
    }
}
