namespace Mobile.ViewModels.Persistence.Mementoes
{
    /// <summary>
    /// Kind of the saved chart frame period. Stored as int (the migrations write 0 for a standard time
    /// frame), so values must not be reordered.
    /// </summary>
    public enum ChartFramePeriodType
    {
        StandardTimeFramePeriod = 0,
        HeikinAshiTimeFramePeriod = 1,
        TickFramePeriod = 2,
        RenkoFramePeriod = 3,
        RangeFramePeriod = 4
    }
}
