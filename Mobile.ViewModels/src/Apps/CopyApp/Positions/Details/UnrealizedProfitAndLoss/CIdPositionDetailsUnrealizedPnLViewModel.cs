/*
 * Formats the unrealized amounts of one copied position once, in the constructor, using the
 * position's deposit currency and digits. Nothing is updated later, so Dispose has nothing to
 * release.
 */
using Mobile.Domain.Copy.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.CopyApp.Positions.Details.UnrealizedProfitAndLoss
{
	/// <summary>
	/// Unrealized amounts of one copied position in its deposit currency; an unknown profit shows
	/// an en dash.
	/// </summary>
	public sealed class CIdPositionDetailsUnrealizedPnLViewModel : ViewModel, ICIdPositionDetailsUnrealizedPnLViewModel
	{
		public CIdPositionDetailsUnrealizedPnLViewModel(ICIdPosition position, IMoneyFormatter moneyFormatter,
			IBrokerSpecificStringsProvider brokerSpecificStringsProvider)
		{
			// A null value is shown as the en dash; any decimal, zero included, is formatted by
			// the money formatter with a sign prefix.
			string Format(decimal? value) => value is decimal amount
				? moneyFormatter.FormatWithPrecisionAndPrefixAsSign(amount, position.DepositCurrency, position.DepositCurrencyDigits)
				: "–";

			// Swap is the one amount where zero also shows the en dash instead of a formatted
			// zero.
			Swap = position.Swap != 0 ? Format(position.Swap) : "–";
			BrokerCommission = Format(position.Commission);
			FollowerCommission = Format(position.MirroringCommission);
			PartnerCommission = Format(position.IntroducingBrokerCommission);
			GrossProfit = Format(position.Profit);
			NetProfit = Format(position.NetProfit);
			UnrealizedSwapsTitle = brokerSpecificStringsProvider.UnrealizedSwaps;
		}

		public string Swap { get; }

		public string BrokerCommission { get; }

		public string FollowerCommission { get; }

		public string PartnerCommission { get; }

		public string GrossProfit { get; }

		public string NetProfit { get; }

		public string UnrealizedSwapsTitle { get; }

		public void Dispose()
		{
		}
	}
}
