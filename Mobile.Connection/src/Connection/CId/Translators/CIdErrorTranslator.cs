/*
 * Maps a failed request result to an Error. Error responses become an Error holding the server
 * code and the message from the injected message translator; other failures become a
 * CIdConnectionError.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Mobile.Domain.Connection;

namespace Mobile.Connection.Connection.CId.Translators
{
    [Export(typeof(ICIdErrorTranslator), InstanceKind.Transient)]
    public class CIdErrorTranslator : ErrorTranslatorBase<Error>, ICIdErrorTranslator
    {
        protected readonly ICIdErrorMessageTranslator IcIdErrorMessageTranslator;

        public CIdErrorTranslator(ICIdErrorMessageTranslator icIdErrorMessageTranslator)
        {
            IcIdErrorMessageTranslator = icIdErrorMessageTranslator;
        }

        /// <summary>
        /// Used by the base class when a failed result carries no IErrorResponse.
        /// </summary>
        protected override Error CreateDefaultError()
        {
            return new CIdConnectionError();
        }

        protected override Error Translate(IErrorResponse errorResponse)
        {
            return new Error(errorResponse.ErrorCode,
                IcIdErrorMessageTranslator.GetUserFriendlyMessage(errorResponse));
        }
    }
}
