/*
 * Declares TrendBarDrawerFactory as a sealed class that implements ITrendBarDrawerFactory.
 */
namespace Mobile.Views.TrendBars
{
    public sealed class TrendBarDrawerFactory : ITrendBarDrawerFactory
    {
    }
}
