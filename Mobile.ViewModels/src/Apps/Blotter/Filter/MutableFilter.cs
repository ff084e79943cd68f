/*
 * Holds the blotter filter as six collections: excluded item types, enabled and disabled accounts,
 * two alias sets and a broker-to-flag map. The UI edits these through get and set pairs. Each
 * setter changes one collection and raises Changed. Merge replaces all six from a domain filter,
 * and the constructor starts from one. The getters read the collections directly, so a set value
 * is visible at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
	/// <summary>
	/// Editable copy of the domain filter. Only the setters raise Changed; Merge takes the server's
	/// state without raising it, so merged state is not sent back.
	/// </summary>
	public sealed class MutableFilter : IMutableFilter
	{
		/// <summary>
		/// A list, not a set. The setter removes before it adds, so it never adds a second copy,
		/// but Merge copies any duplicates from the domain filter as they are.
		/// </summary>
		private readonly List<BlotterItemType> _excludedTypes = new List<BlotterItemType>();
		private readonly List<ICIdTraderAccount> _enabledAccounts = new List<ICIdTraderAccount>();
		private readonly List<ICIdTraderAccount> _disabledAccounts = new List<ICIdTraderAccount>();
		private readonly HashSet<string> _tradingCentralAliases = new HashSet<string>();
		private readonly HashSet<string> _autochartistAliases = new HashSet<string>();
		private readonly Dictionary<string, bool> _brokerMessages = new Dictionary<string, bool>();

		public MutableFilter(IBlotterFilter filter)
		{
			Merge(filter);
		}

		public IReadOnlyList<BlotterItemType> ExcludedTypes => _excludedTypes;
		public IReadOnlyList<ICIdTraderAccount> EnabledAccounts => _enabledAccounts;
		public IReadOnlyList<ICIdTraderAccount> DisabledAccounts => _disabledAccounts;

		/// <summary>
		/// Builds a new lazy query on each get, so it reflects the lists at enumeration time. Live
		/// accounts come first, then accounts are ordered by login; for example, demo 5, live 9 and
		/// live 3 give live 3, live 9, demo 5.
		/// </summary>
		public IOrderedEnumerable<ICIdTraderAccount> FilterAccounts =>
			_enabledAccounts.Concat(_disabledAccounts).OrderByDescending(a => a.IsLive).ThenBy(a => a.TraderLogin);

		public IReadOnlyCollection<string> TradingCentralAliases => _tradingCentralAliases;
		public IReadOnlyCollection<string> AutochartistAliases => _autochartistAliases;
		public IReadOnlyDictionary<string, bool> BrokerMessages => _brokerMessages;

		public event Action Changed;

		/// <summary>True when none of the types is excluded.</summary>
		public bool GetTypeOptionValue(IEnumerable<BlotterItemType> itemTypes)
		{
			// Example: with A excluded, asking about A and B gives false, and asking about B alone
			// gives true. An empty sequence gives true.
			return !itemTypes.Any(_excludedTypes.Contains);
		}

		public void SetTypeOptionValue(IEnumerable<BlotterItemType> itemTypes, bool value)
		{
			foreach (var itemType in itemTypes)
			{
				// Removing first and then adding only when value is false means repeated calls
				// leave at most one entry per type.
				_excludedTypes.Remove(itemType);
				if (!value)
					_excludedTypes.Add(itemType);
			}

			// Raised even when nothing changed or itemTypes was empty.
			Changed.Raise();
		}

		public bool GetSymbolAliasValue(BlotterItemType itemType, SymbolAlias symbolAlias)
		{
			// Both the set and the alias field depend on the item type. TradingCentralMessage uses
			// the Trading Central set and alias, and every other type uses the Autochartist ones.
			return GetAliases(itemType).Contains(GetAlias(itemType, symbolAlias));
		}

		public void SetSymbolAliasValue(BlotterItemType itemType, SymbolAlias symbolAlias, bool value)
		{
			var alias = GetAlias(itemType, symbolAlias);
			if (value)
				GetAliases(itemType).Add(alias);
			else
				GetAliases(itemType).Remove(alias);

			Changed.Raise();
		}

		/// <summary>A broker that the filter does not name shows its messages.</summary>
		public bool GetBrokerMessageValue(string brokerName)
		{
			// Example: a broker stored as false reads false, a broker stored as true reads true,
			// and an unknown broker reads true.
			return !_brokerMessages.TryGetValue(brokerName, out var value) || value;
		}

		public void SetBrokerMessageValue(string brokerName, bool value)
		{
			_brokerMessages[brokerName] = value;
			Changed.Raise();
		}

		public bool GetAccountEnability(long traderLogin, string brokerName, string environment)
		{
			return FindAccount(_enabledAccounts, traderLogin, brokerName, environment) != null;
		}

		public void SetAccountEnability(long traderLogin, string brokerName, string environment, bool value)
		{
			// Enabling searches the disabled list, and disabling searches the enabled list. If the
			// account is not in that list (it is already in the target list, or it is unknown),
			// the method returns without raising Changed, unlike the other setters.
			var from = value ? _disabledAccounts : _enabledAccounts;
			var account = FindAccount(from, traderLogin, brokerName, environment);
			if (account == null)
				return;

			from.Remove(account);
			(value ? _enabledAccounts : _disabledAccounts).Add(account);
			Changed.Raise();
		}

		/// <summary>
		/// Also called by the constructor. It clears and refills each collection without raising
		/// Changed. UnionWith drops duplicate aliases, and the broker indexer keeps the last value
		/// for a repeated key.
		/// </summary>
		public void Merge(IBlotterFilter filter)
		{
			_excludedTypes.Clear();
			_excludedTypes.AddRange(filter.ExcludedTypes);
			_enabledAccounts.Clear();
			_enabledAccounts.AddRange(filter.EnabledCIdTraderAccounts);
			_disabledAccounts.Clear();
			_disabledAccounts.AddRange(filter.DisabledCIdTraderAccounts);
			_tradingCentralAliases.Clear();
			_tradingCentralAliases.UnionWith(filter.TradingCentralAliases);
			_autochartistAliases.Clear();
			_autochartistAliases.UnionWith(filter.AutochartistAliases);
			_brokerMessages.Clear();
			foreach (var brokerMessage in filter.BrokerMessages)
				_brokerMessages[brokerMessage.Key] = brokerMessage.Value;
		}

		private HashSet<string> GetAliases(BlotterItemType itemType)
		{
			// Any type other than TradingCentralMessage selects the Autochartist set.
			return itemType == BlotterItemType.TradingCentralMessage ? _tradingCentralAliases : _autochartistAliases;
		}

		private static string GetAlias(BlotterItemType itemType, SymbolAlias symbolAlias)
		{
			return itemType == BlotterItemType.TradingCentralMessage ? symbolAlias.TradingCentralAlias : symbolAlias.AutochartistAlias;
		}

		private static ICIdTraderAccount FindAccount(IEnumerable<ICIdTraderAccount> accounts, long traderLogin, string brokerName, string environment)
		{
			// An account is identified by login, broker name and environment, with the strings
			// compared ordinally. The first match is returned, or null when there is none.
			return accounts.FirstOrDefault(a => a.TraderLogin == traderLogin && a.BrokerName == brokerName && a.Environment == environment);
		}
	}
}
