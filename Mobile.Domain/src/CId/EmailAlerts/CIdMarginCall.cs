/*
 * Margin call notification holding the margin level threshold. Either Update overload changes its
 * state and then raises Updated.
 */
namespace Mobile.Domain.CId.EmailAlerts
{
	using System;
	using Account;
	using CId;
	using Core.Tools.Extensions;

	public class CIdMarginCall : CIdNotificationBase
	{
		public CIdMarginCall(decimal marginLevelThreshold, DateTime utcLastUpdateTime, EmailAlertType notificationType)
			: base(utcLastUpdateTime, notificationType)
		{
			MarginLevelThreshold = marginLevelThreshold;
		}

		public decimal MarginLevelThreshold { get; private set; }

		/// <summary>
		/// Copies both the threshold and the update time from the other instance.
		/// </summary>
		public void Update(CIdMarginCall newMarginCall)
		{
			MarginLevelThreshold = newMarginCall.MarginLevelThreshold;
			UtcLastUpdateTime = newMarginCall.UtcLastUpdateTime;
			RaiseUpdated();
		}

		/// <summary>
		/// Changes only the threshold, and UtcLastUpdateTime keeps its old value.
		/// </summary>
		public void Update(decimal marginLevel)
		{
			MarginLevelThreshold = marginLevel;
			RaiseUpdated();
		}
	}
}
