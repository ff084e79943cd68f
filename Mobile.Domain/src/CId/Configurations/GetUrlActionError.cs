/*
 * Failure reasons when getting a URL; Unknown is the default value.
 */
using System;

namespace Mobile.Domain.CId.Configurations
{
    public enum GetUrlActionError
    {
        Unknown,
        ErrorSendingRequest,
        missingUrl,
        notGotAuthToken,
    }
}
