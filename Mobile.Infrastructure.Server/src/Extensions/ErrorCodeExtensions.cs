using System;
using Mobile.Domain.Trading;

namespace Mobile.Infrastructure.Server.Extensions
{
    public static class ErrorCodeExtensions
    {
        /// <summary>
        /// Server codes are upper case with underscores, domain codes the same words in Pascal
        /// case: "INSUFFICIENT_FUNDS" is InsufficientFunds. A missing or unknown code is
        /// UnknownError.
        /// </summary>
        public static ErrorCode TranslateToDomain(this string errorCode)
        {
            if (string.IsNullOrEmpty(errorCode))
            {
                return ErrorCode.UnknownError;
            }

            return Enum.TryParse(errorCode.Replace("_", string.Empty), true, out ErrorCode result) && Enum.IsDefined(typeof(ErrorCode), result)
                ? result
                : ErrorCode.UnknownError;
        }
    }
}
