/*
 * Scales zoom parameters by a factor or snaps them to pixels, returning a new ZoomParameters each
 * time.
 */
namespace Mobile.ViewModels.Chart.Services
{
    public interface IZoomService
    {
        ZoomParameters Scale(IZoomParameters zoomParameters, double scaleFactor);
        ZoomParameters SnapToPixels(IZoomParameters zoomParameters);
    }
}
