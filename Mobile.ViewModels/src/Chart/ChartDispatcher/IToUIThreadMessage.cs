namespace Mobile.ViewModels.Chart.ChartDispatcher
{
    /// <summary>
    /// Marks a message that the chart dispatcher delivers on the UI thread.
    /// </summary>
    public interface IToUIThreadMessage
    {
    }
}
