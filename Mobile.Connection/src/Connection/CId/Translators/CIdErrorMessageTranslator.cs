/*
 * Turns a server error response into a localized message for the user. Known error codes are
 * looked up in a table of localized strings. The response's ErrorCode is the lookup key, and its
 * Description is passed to GetItemOrDefault as the default value.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Connection.Connection.CId.Translators
{
    [Export(typeof(ICIdErrorMessageTranslator), InstanceKind.Transient)]
    public class CIdErrorMessageTranslator : ICIdErrorMessageTranslator
    {
        private Dictionary<string, string> _errorMappings;

        /// <summary>
        /// Built on first access and kept for the life of this instance, so the localized strings
        /// are read when the first message is translated, not at construction. The two auth-failure
        /// and not-found codes share one message.
        /// </summary>
        private Dictionary<string, string> ErrorMappings =>
            _errorMappings ?? (_errorMappings = new Dictionary<string, string>
            {
                { "CH_EMAIL_INVALID", MobileStrings.HubErrorMessageTranslator_InvalidEmailAddress},
                { "CH_EMAIL_ALREADY_EXISTS", MobileStrings.HubErrorMessageTranslator_EmailAlreadyExists},
                { "CH_NICKNAME_INVALID", MobileStrings.HubErrorMessageTranslator_InvalidPellaro},
                { "CH_NICKNAME_ALREADY_EXISTS", MobileStrings.HubErrorMessageTranslator_UsernameIsAlreadyTaken},
                { "CH_PASSWORD_INVALID", MobileStrings.HubErrorMessageTranslator_InvalidPassword},
                { "CH_PELLARO_AUTH_FAILURE", MobileStrings.HubErrorMessageTranslator_InvalidPellaroOrPassword},
                { "CH_PELLARO_NOT_FOUND", MobileStrings.HubErrorMessageTranslator_InvalidPellaroOrPassword},
                { "CH_PELLARO_NOT_CONFIRMED", MobileStrings.HubErrorMessageTranslator_PellaroIsNotConfirmed},
            });

        public string GetUserFriendlyMessage(IErrorResponse errorResponse)
        {
            return ErrorMappings.GetItemOrDefault(errorResponse.ErrorCode, errorResponse.Description);
        }
    }
}
