/*
 * Options passed to AddIndicatorViewModel when the screen is initialized.
 */
namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public class AddIndicatorViewModelParameters
    {
        public bool IsOpenedFromFullScreenChart { get; set; }
    }
}
