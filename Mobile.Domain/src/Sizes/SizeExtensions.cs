/*
 * Lets a decimal volume become a Size directly, passing the lot size through.
 */
namespace Mobile.Domain.Sizes
{
    public static class SizeExtensions
    {
        public static Size FromVolumeToSize(this decimal volume, decimal lotSize)
        {
            return Size.FromVolume(volume, lotSize);
        }
    }
}
