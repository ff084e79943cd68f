/*
 * Initializes an Elronex request that carries a client id, working on the passed request.
 */
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Connection
{
	public interface IElronexRequestWithClientIdInitializationService
	{
		void Initialize(IElronexRequestWithClientId request);
	}
}
