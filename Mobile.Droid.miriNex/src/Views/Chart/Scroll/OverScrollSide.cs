namespace Mobile.Droid.miriNex.Views.Chart.Scroll
{
    /// <summary>The edge of the chart a drag pulls past.</summary>
    public enum OverScrollSide
    {
        Left,
        Right
    }
}
