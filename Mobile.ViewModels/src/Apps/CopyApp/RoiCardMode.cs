/*
 * The two display modes of the ROI card: Roi or Equity.
 */
namespace Mobile.ViewModels.Apps.CopyApp
{
    public enum RoiCardMode
    {
        Roi,
        Equity
    }
}
