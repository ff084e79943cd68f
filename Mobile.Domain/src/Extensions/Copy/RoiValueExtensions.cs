/*
 * Multiplies a decimal rate by 100 before converting it to double, so 0.125m returns 12.5.
 */
namespace Mobile.Domain.Extensions.Copy
{
    public static class RoiValueExtensions
    {
        public static double RoiValueInRateToPercent(this decimal valueInRate)
        {
            return (double)(valueInRate * 100);
        }
    }
}
