/*
 * Converts between the domain filter and its editable form. ToMutable wraps a domain filter in a
 * new MutableFilter. ToUpdateRequest copies every collection of an editable filter into a
 * PartialUpdateFilterRequest.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.Blotter.Filter.Update;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
	[Export(typeof(IMutableFilterFactory))]
	public class MutableFilterFactory : IMutableFilterFactory
	{
		public IMutableFilter ToMutable(IBlotterFilter domainFilter)
		{
			return new MutableFilter(domainFilter);
		}

		/// <summary>A snapshot, so later edits do not change a request being sent.</summary>
		public IPartialUpdateFilterRequest ToUpdateRequest(IMutableFilter mutableFilter)
		{
			// ToArray and ToDictionary copy the collections, but the account objects in them are
			// the same references, not clones.
			return new PartialUpdateFilterRequest
			{
				ExcludedTypes = mutableFilter.ExcludedTypes.ToArray(),
				EnabledAccounts = mutableFilter.EnabledAccounts.ToArray(),
				DisabledAccounts = mutableFilter.DisabledAccounts.ToArray(),
				TradingCentralAliases = mutableFilter.TradingCentralAliases.ToArray(),
				AutochartistAliases = mutableFilter.AutochartistAliases.ToArray(),
				BrokerMessages = mutableFilter.BrokerMessages.ToDictionary(m => m.Key, m => m.Value)
			};
		}
	}
}
