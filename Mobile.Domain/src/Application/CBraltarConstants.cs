/*
 * Holds a fixed label text for troubleshooting information.
 */
namespace Mobile.Domain.Application
{
    public static class CBraltarConstants
    {
        public const string TroubleshootingInformation = @"Troubleshooting information";
    }
}
