/*
 * Fills proto lists owned by the caller, since both methods return nothing. Trading accounts come
 * from the current filter accounts plus the domain trader accounts. Broker messages come from a
 * string-to-bool dictionary.
 */
using System.Collections.Generic;
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.CId.Account;

namespace Mobile.Infrastructure.Blotter.Translators
{
	public interface ICrossBrokerBlotterFilterTranslatorHelper
	{
		void TranslateTradingAccountsToProto(
			List<ProtoBlotterTradingAccount> newProtoAccounts, 
			IEnumerable<BlotterFilterAccount> currentAccounts, 
			IEnumerable<ICIdTraderAccount> domainAccounts);

		void TranslateBrokerMessagesToProto(
			List<ProtoBlotterFilterBrokerMessage> newProtoBrokerMessages, 
			IReadOnlyDictionary<string, bool> domainBrokerMessages);
	}
}
