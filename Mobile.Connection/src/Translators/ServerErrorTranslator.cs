/*
 * Builds domain errors from server error responses for the shared translator base. A response's
 * code and description become the error, and the default error carries an empty string.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Mobile.Connection.Connection;
using Mobile.Connection.Connection.CId.Translators;
using Mobile.Domain.Connection;

namespace Mobile.Connection.Translators
{
	[Export(InstanceKind = InstanceKind.NewInstance, As = new[] { typeof(IServerErrorTranslator) })]
	public class ServerErrorTranslator : ErrorTranslatorBase<Error>, IServerErrorTranslator
	{
		protected override Error CreateDefaultError()
		{
			return new Error(string.Empty);
		}

		protected override Error Translate(IErrorResponse errorResponse)
		{
			return new Error(errorResponse.ErrorCode, errorResponse.Description);
		}
	}
}
