/*
 * Error whose code is always the COMMON_FILE_TOO_LARGE constant, with only the description
 * supplied by the caller.
 */
using Mobile.Domain.Connection;

namespace Mobile.Domain.ProfileManagement
{
    public class FileTooLargeError : Error
    {
        public FileTooLargeError(string errorDescription) : base(CommonFileTooLarge, errorDescription)
        {
            
        }
        
        public const string CommonFileTooLarge = "COMMON_FILE_TOO_LARGE";
    }
}
