/*
 * Reads typed values, ready for display, from one push's string key/value data for the push
 * creators. Each property goes back to the data on every read, so nothing is cached and a parse
 * failure shows up where the property is read. Members guarded by HasValue return null or false
 * for a missing or empty field; the others index the data directly. Buy/sell, ask/bid, live/demo
 * and deposit/withdrawal become localized words, and time fields are converted with the injected
 * time service.
 */
using System;
using System.Globalization;
using Core.Container.Attributes;
using Mobile.Domain.Trade;
using Mobile.Domain.User;
using Mobile.LocalizedStrings;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
	[Export(InstanceKind.MultiRequestInstance, typeof(IPushParser))]
	public class PushParser : IPushParser
	{
		/// <summary>
		/// Payload field names. The private BUY, ASK, DEPOSIT and credit-deposit constants are the
		/// exact values that fields are compared with.
		/// </summary>
		public const string IsLiveAccountKey = "live";
		public const string IsLiveValue = "Live";
		public const string TraderLoginKey = "traderLogin";
		public const string ImageUrlKey = "imageURL";
		public const string TradeSideKey = "tradeSide";
		private const string BuyTradeSideValue = "BUY";
		public const string SymbolNameKey = "symbolName";
		public const string ExecutedVolumeKey = "executedVolume";
		public const string ClosePriceKey = "closePrice";
		public const string SymbolMeasurementUnitsKey = "symbolMeasurementUnits";
		public const string EntryPriceKey = "entryPrice";
		public const string LimitPriceKey = "limitPrice";
		public const string StopPriceKey = "stopPrice";
		public const string OrderTypeKey = "orderType";
		public const string CallNameKey = "callName";
		public const string MarginLevelThresholdKey = "marginLevelThreshold";
		public const string ReachedTimeKey = "reachedTime";
		public const string AlertMessageKey = "alertMessage";
		public const string QuoteTypeKey = "quoteType";
		private const string AskQuoteTypeValue = "ASK";
		public const string PriceKey = "price";
		public const string AlertTimeKey = "utcAlertTime";
		public const string DepositWithdrawalTypeKey = "depositWithdrawType";
		private const string DepositTypeValue = "DEPOSIT";
		private const string DepositCreditTypeValue = "BALANCE_DEPOSIT_NONWITHDRAWABLE_BONUS";
		public const string DepositAssetNameKey = "depositCurrency";
		public const string AmountKey = "amount";
		public const string NonWithdrawableBonusAmountKey = "nonWithdrwawableBonusAmount";
		public const string MixpanelMessageKey = "mp_message";
		public const string MixpanelTitleKey = "title";
		public const string MixpanelDeepLinkKey = "deeplink";
		public const string PositionIdKey = "positionId";
		public const string DealIdKey = "dealId";
		public const string MessageTitleKey = "messageTitle";
		public const string MessageBodyKey = "messageBody";
		public const string DeepLinkActionKey = "deepLinkAction";
		public const string ShortBrokerTitleKey = "shortBrokerTitle";
		public const string InvitedNicknameKey = "invitedNickname";

		private const string AccountOwnerNicknameKey = "accountOwnerNickname";
		private const string AccountManagerNicknameKey = "accountManagerNickname";
		private const string PlantIdKey = "plantId";
		public const string AccountCurrencyKey = "accountCurrency";
		public const string CurrencyKey = "currency";
		public const string EquityKey = "equity";
		public const string FreeMarginKey = "freeMargin";
		public const string MarginLevelPercentKey = "marginLevelPercent";
		private readonly IPushData _pushData;
		private readonly IUserTimeOffsetService _timeService;

		public PushParser(IPushData pushData, IUserTimeOffsetService timeService)
		{
			_pushData = pushData;
			_timeService = timeService;
		}

		/// <summary>
		/// Strips underscores and lowercases orderType for Enum.TryParse, so STOP_LIMIT becomes
		/// stoplimit and matches StopLimit when case is ignored. It is null when the field is
		/// absent or empty, and TryParse then fails.
		/// </summary>
		private string OrderTypeString => HasValue(OrderTypeKey) ? Get(OrderTypeKey).Replace("_", string.Empty).ToLowerInvariant() : null;

		public string ShortBrokerTitle
		{
			get
			{
				if (!HasValue(ShortBrokerTitleKey))
				{
					return null;
				}

				return Get(ShortBrokerTitleKey);
			}
		}

		/// <summary>
		/// Null when traderLogin is absent or empty; otherwise int.Parse, which throws on text that
		/// is not a number or does not fit an int. PushTranslator reads this for every push, so
		/// such a login drops the whole push.
		/// </summary>
		public int? AccountLogin
		{
			get
			{
				if (!HasValue(TraderLoginKey))
				{
					return null;
				}

				return int.Parse(Get(TraderLoginKey));
			}
		}

		public string ImageUrl
		{
			get
			{
				if (!HasValue(ImageUrlKey))
				{
					return null;
				}

				return Get(ImageUrlKey);
			}
		}

		/// <summary>
		/// True for the literal "Live". Otherwise the value goes to bool.Parse, which accepts
		/// "true" or "false" in any case and throws on anything else, such as "Demo".
		/// </summary>
		public bool IsLive => Get(IsLiveAccountKey) == IsLiveValue || GetBoolean(IsLiveAccountKey);
		public string AccountType => IsLive ? MobileStrings.Live : MobileStrings.Demo;
		public string AccountCurrency => Get(AccountCurrencyKey);
		/// <summary>
		/// Only an exact "BUY" gives the buy word; every other value, including lower-case "buy",
		/// gives sell.
		/// </summary>
		public string TradeSide => Get(TradeSideKey) == BuyTradeSideValue ? MobileStrings.Buy : MobileStrings.Sell;
		public string MessageTitle => Get(MessageTitleKey);
		public string MessageBody => Get(MessageBodyKey);

		/// <summary>
		/// Null for an absent or empty field, which lets CustomBrokerPushCreator fall back to its
		/// own route.
		/// </summary>
		public string DeepLinkAction
		{
			get
			{
				if (!HasValue(DeepLinkActionKey))
				{
					return null;
				}

				return Get(DeepLinkActionKey);
			}
		}

		/// <summary>
		/// These getters apply no empty check, so an empty field comes back as an empty string, not
		/// null.
		/// </summary>
		public string SymbolName => Get(SymbolNameKey);
		public string ExecutedVolume => Get(ExecutedVolumeKey);
		public string ClosePrice => Get(ClosePriceKey);
		public string SymbolMeasurementUnits => Get(SymbolMeasurementUnitsKey);
		public string EntryPrice => Get(EntryPriceKey);
		public string LimitPrice => Get(LimitPriceKey);
		public string StopPrice => Get(StopPriceKey);
		public string CallName => Get(CallNameKey);
		public string AccountOwnerNickname => Get(AccountOwnerNicknameKey);
		public string AccountManagerNickname => Get(AccountManagerNicknameKey);

		public string PlantId
		{
			get
			{
				if (!HasValue(PlantIdKey))
				{
					return null;
				}

				return Get(PlantIdKey);
			}
		}

		public string Currency => Get(CurrencyKey);
		public string Equity => Get(EquityKey);
		public string FreeMargin => Get(FreeMarginKey);
		/// <summary>
		/// DailyEquityPushCreator checks this before it formats MarginLevelPercent.
		/// </summary>
		public bool IsMarginLevelPercentReceived => HasValue(MarginLevelPercentKey);
		public string MarginLevelPercent => Get(MarginLevelPercentKey);
		public string MarginLevelThreshold => Get(MarginLevelThresholdKey);
		/// <summary>
		/// ReachedTime and AlertTime both pass through CalculateLocalTime, so a time in the wrong
		/// layout throws when the property is read.
		/// </summary>
		public string ReachedTime => CalculateLocalTime(Get(ReachedTimeKey));
		public bool IsAlertMessageReceived => HasValue(AlertMessageKey);
		public string AlertMessage => Get(AlertMessageKey);
		/// <summary>
		/// Only an exact "ASK" gives the ask word; any other value gives bid.
		/// </summary>
		public string QuoteType => Get(QuoteTypeKey) == AskQuoteTypeValue ? MobileStrings.Ask : MobileStrings.Bid;
		public string Price => Get(PriceKey);
		public string AlertTime => CalculateLocalTime(Get(AlertTimeKey));
		public string DepositWithdrawalType => IsDepositType ? MobileStrings.DepositAsNoun : MobileStrings.WithdrawalAsNoun;
		public string DepositAssetName => Get(DepositAssetNameKey);
		public string Amount => Get(AmountKey);
		public string NonWithdrawableBonusAmount => Get(NonWithdrawableBonusAmountKey);

		/// <summary>
		/// Credit bonus deposits count as deposits as well. The field is read once for each
		/// comparison.
		/// </summary>
		public bool IsDepositType
		{
			get
			{
				return
					Get(DepositWithdrawalTypeKey) == DepositTypeValue
					|| Get(DepositWithdrawalTypeKey) == DepositCreditTypeValue;
			}
		}

		public string MixpanelMessage => Get(MixpanelMessageKey);
		public bool IsMixpanelTitleReceived => HasValue(MixpanelTitleKey);
		/// <summary>
		/// Parses rather than tests presence, so an orderType that is present but unrecognized also
		/// gives false. It guards the OrderType getter.
		/// </summary>
		public bool IsOrderTypeReceived => Enum.TryParse(OrderTypeString, true, out OrderType result);

		/// <summary>
		/// Throws InvalidOperationException when orderType is absent, empty or unrecognized, so
		/// read it only after IsOrderTypeReceived is true.
		/// </summary>
		public OrderType OrderType
		{
			get
			{
				if (Enum.TryParse(OrderTypeString, true, out OrderType result))
				{
					return result;
				}

				throw new InvalidOperationException();
			}
		}

		public string MixpanelTitle => Get(MixpanelTitleKey);
		public bool IsMixpanelRelativeLinkReceived => HasValue(MixpanelDeepLinkKey);
		public string MixpanelRelativeLink => Get(MixpanelDeepLinkKey);
		/// <summary>
		/// PositionId and DealId call long.Parse with no presence check.
		/// </summary>
		public long PositionId => GetLong(PositionIdKey);
		public long DealId => GetLong(DealIdKey);

		public string InvitedNickname
		{
			get
			{
				if (!HasValue(InvitedNicknameKey))
				{
					return null;
				}

				return Get(InvitedNicknameKey);
			}
		}

		/// <summary>
		/// The key must exist and its value must be neither null nor empty.
		/// </summary>
		private bool HasValue(string key)
		{
			return _pushData.Data.ContainsKey(key) && !string.IsNullOrEmpty(_pushData.Data[key]);
		}

		/// <summary>
		/// Expects day/month/year hours:minutes:seconds with slashes, parsed exactly with the
		/// invariant culture; any other layout throws FormatException. The converted time is
		/// printed as day.month.year hours:minutes, without seconds.
		/// </summary>
		private string CalculateLocalTime(string utcTime)
		{
			var dateTime = DateTime.ParseExact(utcTime, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
			return _timeService.UtcToUserTime(dateTime).ToString("dd.MM.yyyy HH:mm");
		}

		/// <summary>
		/// Indexes the data with no presence check; members that need a missing field to mean null
		/// call HasValue first.
		/// </summary>
		private string Get(string key)
		{
			return _pushData.Data[key];
		}

		private bool GetBoolean(string key)
		{
			return bool.Parse(Get(key));
		}

		private long GetLong(string key)
		{
			return long.Parse(Get(key));
		}
	}
}
