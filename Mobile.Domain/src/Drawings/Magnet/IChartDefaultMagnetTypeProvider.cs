/*
 * Supplies the chart's default magnet type for drawings.
 */
namespace Mobile.Domain.Drawings.Magnet
{
    public interface IChartDefaultMagnetTypeProvider
    {
        MagnetType MagnetType { get; }
    }
}
