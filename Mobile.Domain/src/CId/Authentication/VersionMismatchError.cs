/*
 * Connection error whose message is the localized text asking the user to update an app version
 * that is no longer supported.
 */
using Mobile.LocalizedStrings;


namespace Mobile.Domain.CId.Authentication
{
    public class VersionMismatchError : Connection.Error
    {
        public VersionMismatchError() : base(MobileStrings.OldAppVersionIsNotSupportedAnymorePleaseUpdate)
        {
        }
    }
}
