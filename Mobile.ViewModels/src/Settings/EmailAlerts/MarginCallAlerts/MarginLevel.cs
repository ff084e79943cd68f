/*
 * Models a selectable margin alert level and builds the list offered to the user. MarginLevel
 * compares by Level alone, so two instances with different hints are equal. MarginLevelsFactory
 * attaches a hint when a level matches the account's stop-out level or the restricted level. It
 * builds the default list from the provider's levels plus the current stop-out level. It re-raises
 * trading account info updates as DefaultLevelsChanged so consumers can rebuild the list, and
 * Dispose removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Trade;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts
{
	public class MarginLevel
	{
		public MarginLevel(decimal level, string hint)
		{
			Level = level;
			Hint = hint;
		}

		public decimal Level { get; }
		public string Hint { get; }

		public override string ToString()
		{
			return $"{Level}";
		}

		/// <summary>
		/// Hint is ignored; equality and GetHashCode both use Level only, so they stay consistent.
		/// </summary>
		private bool Equals(MarginLevel other)
		{
			return Level == other.Level;
		}

		public override bool Equals(object obj)
		{
			if (obj is null)
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			// Requires an exact type match, so a subclass instance never equals a base instance.
			if (obj.GetType() != GetType())
				return false;
			return Equals((MarginLevel) obj);
		}

		public override int GetHashCode()
		{
			return Level.GetHashCode();
		}

		public static bool operator ==(MarginLevel first, MarginLevel second)
		{
			// Uses the static object.Equals, which handles null on either side before calling the
			// override.
			return Equals(first, second);
		}

		public static bool operator !=(MarginLevel first, MarginLevel second)
		{
			return !(first == second);
		}
	}

	[Export(typeof(IMarginLevelsFactory), InstanceKind.Single)]
	public class MarginLevelsFactory : IMarginLevelsFactory, IDisposable
	{
		public MarginLevelsFactory(ITradingAccountInfoRepository tradingAccountInfoRepository, IDefaultMarginLevelsProvider defaultMarginLevelsProvider)
		{
			_defaultMarginLevelsProvider = defaultMarginLevelsProvider;
			_tradingAccountInfoRepository = tradingAccountInfoRepository;

			_tradingAccountInfoRepository.TradingAccountInfo.Updated += OnTradingAccountInfoUpdated;
		}

		public event Action DefaultLevelsChanged;

		public MarginLevel Create(decimal level)
		{
			string hint = null;
			// Stop-out wins: a level equal to both the stop-out and the restricted level gets only
			// the stop-out hint. Any other level gets a null hint.
			if (level == _tradingAccountInfoRepository.TradingAccountInfo.MarginStopoutLevel)
			{
				hint = MobileStrings.EmailAlert_SmartStopOut;
			}
			else if (level == _defaultMarginLevelsProvider.RestrictedMarginLevel)
			{
				hint = MobileStrings.MarginCallAlerts_TradingRestricted;
			}

			return new MarginLevel(level, hint);
		}

		public MarginLevel[] CreateDefault()
		{
			return GetAllMarginLevels().Select(Create).ToArray();
		}

		private void OnTradingAccountInfoUpdated()
		{
			// Fires on every account info update, whether or not the stop-out level changed.
			DefaultLevelsChanged.Raise();
		}

		private IEnumerable<decimal> GetAllMarginLevels()
		{
			var stopOutLevel = _tradingAccountInfoRepository.TradingAccountInfo.MarginStopoutLevel;

			// A zero stop-out is treated as absent, and the provider's levels are returned in
			// their own order.
			if (stopOutLevel == 0)
			{
				return _defaultMarginLevelsProvider.DefaultMarginLevels;
			}

			// Example: defaults 100 and 50 with stop-out 50 sort to 100, 50, 50, and Distinct
			// leaves 100, 50.
			return _defaultMarginLevelsProvider.DefaultMarginLevels.Concat(new[] { stopOutLevel }).OrderByDescending(level => level).Distinct();
		}

		private readonly IDefaultMarginLevelsProvider _defaultMarginLevelsProvider;

		private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

		public void Dispose()
		{
			_tradingAccountInfoRepository.TradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
		}
	}
}
