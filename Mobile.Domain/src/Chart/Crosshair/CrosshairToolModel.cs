/*
 * Pairs two independent crosshair models, Prime and Measure, each created once along with the
 * tool.
 */
namespace Mobile.Domain.Chart.Crosshair
{
    public sealed class CrosshairToolModel : ICrosshairToolModel
    {
        public ICrosshairModel Prime { get; } = new CrosshairModel();

        public ICrosshairModel Measure { get; } = new CrosshairModel();
    }
}
