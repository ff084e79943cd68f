/*
 * Converts sizes between bytes, kilobytes and megabytes with 1024 as the factor.
 */
namespace Core.Tools.Extensions
{
    public static class BytesExtensions
    {
        public static long BytesToMegabytes(this long bytes)
        {
            // Integer division truncates, so 1572864 bytes gives 1, not 1.5.
            return bytes / 1024 / 1024;
        }

        public static decimal BytesToMegabytesWithPrecision(this long bytes)
        {
            return bytes / 1024m / 1024m;
        }

        public static decimal BytesToMegabytesWithPrecision(this int bytes)
        {
            return bytes / 1024m / 1024m;
        }
        
        public static int KilobytesToMegabytes(this int kilobytes)
        {
            return kilobytes / 1024;
        }

        public static int MegabytesToBytes(this decimal megabytes)
        {
            // The decimal-to-int cast drops the fraction and throws OverflowException from 2048 MB
            // upward.
            return (int)(megabytes * 1024m * 1024m);
        }
    }
}
