/*
 * Groups two crosshair models, named Prime and Measure.
 */
namespace Mobile.Domain.Chart.Crosshair
{
    public interface ICrosshairToolModel
    {
        ICrosshairModel Prime { get; }

        ICrosshairModel Measure { get; }
    }
}
