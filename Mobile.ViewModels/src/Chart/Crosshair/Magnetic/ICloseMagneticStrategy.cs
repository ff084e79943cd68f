/*
 * Close variant of the magnetic price strategy contract; declares no members.
 */
namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    public interface ICloseMagneticStrategy : IMagneticPriceStrategy
    {
    }
}
