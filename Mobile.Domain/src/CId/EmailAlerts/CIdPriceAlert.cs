/*
 * Price alert for one symbol, kept as a notification of type PriceAlert. UpdateFrom copies the
 * fields of another alert with the same Id and then notifies listeners through the base Updated
 * event.
 */
namespace Mobile.Domain.CId.EmailAlerts
{
	using System;
	using Account;
	using CId;
	using Core.Tools.Extensions;
	using PriceAlerts;
	using Symbols;

	public class CIdPriceAlert : CIdNotificationBase, IPriceAlert
	{
		/// <summary>
		/// The notification type is always PriceAlert here; callers cannot pass another type.
		/// </summary>
		public CIdPriceAlert(DateTime utcLastUpdateTime, long id, string alertMessage, ConditionType conditionType,
			string symbolName, decimal price, QuoteType quoteType, bool showAlert) : base(utcLastUpdateTime,
			EmailAlertType.PriceAlert)
		{
			Id = id;
			AlertMessage = alertMessage;
			ConditionType = conditionType;
			SymbolName = symbolName;
			Price = price;
			QuoteType = quoteType;
			ShowAlert = showAlert;
		}

		/// <summary>
		/// Fixed at construction; UpdateFrom uses it to decide whether to apply another alert.
		/// </summary>
		public long Id { get; }

		public string AlertMessage { get; private set; }

		public ConditionType ConditionType { get; private set; }

		public string SymbolName { get; private set; }

		public decimal Price { get; private set; }

		public QuoteType QuoteType { get; private set; }

		public bool ShowAlert { get; private set; }

		public void UpdateFrom(IPriceAlert priceAlert)
		{
			// An alert with a different Id is ignored: no field changes and Updated is not raised.
			if (Id != priceAlert.Id)
			{
				return;
			}

			AlertMessage = priceAlert.AlertMessage;
			ConditionType = priceAlert.ConditionType;
			Price = priceAlert.Price;
			QuoteType = priceAlert.QuoteType;
			SymbolName = priceAlert.SymbolName;
			ShowAlert = priceAlert.ShowAlert;
			UtcLastUpdateTime = priceAlert.UtcLastUpdateTime;
			// Raised once, after every field including the time has been copied.
			RaiseUpdated();
		}
	}
}
