/*
 * Results of getting an OAuth URL. NoError is the last member, so the default value zero is
 * NeedRelogin, not NoError.
 */
using System;

namespace Mobile.Domain.CId.Configurations
{
    public enum GetOAuthUrlActionError
    {
        NeedRelogin,
        InvalidRefreshToken,
        AccessTokenIsInvalid,
        CannotGetTokenDueToSessionInvalidation,
        UserIsNotAuthorized,
        AccountMigrationRequired,
        UrlIsEmpty,
        CouldNotCreateInAppProVerificationLinkWhenUserHasToken,
        CIdConnecitonFailed,
        NoError,
    }
}
