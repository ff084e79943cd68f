/*
 * The four price parts of a bar and its tick volume.
 */
namespace Mobile.ViewModels.Chart.Panels.Title.CurrentBar
{
    public enum BarComponent
    {
        Open,
        High,
        Low,
        Close,
        TickVolume
    }
}
