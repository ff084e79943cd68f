/*
 * Classifies Error values from sign-in: broker-not-found matches either of two protocol error
 * names, and version mismatch matches one localized message in either the code or the description.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    [Export(typeof(ICIdOAuthErrorChecker))]
    public class CIdOAuthErrorChecker : ICIdOAuthErrorChecker
    {
        public bool IsBrokerNotFound(Error error)
        {
            // Enum ToString yields the member name, so ErrorCode must hold that exact name to
            // match.
            return error.ErrorCode ==
                   ProtoCHErrorCode.BrokerNotFound.ToString() ||
                   error.ErrorCode ==
                   ProtoCHErrorCode.IncorrectBrokerHost.ToString();
        }

        public bool IsVersionMismatch(Error error)
        {
            return error.ErrorCode == MobileStrings.OldAppVersionIsNotSupportedAnymorePleaseUpdate ||
                   error.Description == MobileStrings.OldAppVersionIsNotSupportedAnymorePleaseUpdate;
        }
    }
}
