/*
 * Numeric application error codes as constants. The values are not contiguous (1, 3, 5, 7 to 10),
 * so code should match the named constants and not assume a range.
 */
namespace Mobile.Domain.Application
{
    public static class ApplicationErrorCodes
    {
        public const int CanNotDownloadGuiSettings = 1;
        
        public const int BlotterConnectionIsNotPossible = 3;
        public const int NoConnectionToBlotter = 5;
        public const int BlotterClientNotAuthenticated = 7;
        public const int BlotterOperationNotAllowed = 8;
        public const int BlotterFilterNotFound = 9;
        public const int BlotterIncorrectParameter = 10;
    }
}
