/*
 * Asynchronously builds copy-strategy event info from a protobuf provider item together with an
 * already resolved trader account, and can be cancelled.
 */
using System.Threading.Tasks;
using Core.Protobuf.Blotter;
using Core.Tools.Cancellation;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;

namespace Mobile.Infrastructure.Blotter.Translators
{
	public interface IProtoProviderItemTranslator
	{
		Task<ICopyStrategyEventInfo> Translate(
			ProtoProviderItem protoProviderItem, 
			ICIdTraderAccount cIdTraderAccount, 
			IPublicCancellationToken cancellationToken);
	}
}
