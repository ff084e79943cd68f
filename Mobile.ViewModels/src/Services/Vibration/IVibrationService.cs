/*
 * Two vibration lengths: short and shortest.
 */
namespace Mobile.ViewModels.Services.Vibration
{
    public interface IVibrationService
    {
        void ShortVibrate();
        void ShortestVibrate();
    }
}
