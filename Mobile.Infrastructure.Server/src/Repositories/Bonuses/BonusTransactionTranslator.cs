/*
 * Converts a server bonus deposit or withdraw record into a domain bonus transaction.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Domain.Bonuses;

namespace Mobile.Infrastructure.Server.Repositories.Bonuses
{
	[Export(typeof(IBonusTransactionTranslator))]
	public class BonusTransactionTranslator : IBonusTransactionTranslator
	{
		public IBonusTransaction ToDomain(ProtoBonusDepositWithdraw protoObject)
		{
			var historyId = protoObject.BonusHistoryId;
			// Any operation type other than ChangeBonusBalance maps to BalanceToBonus.
			var type = protoObject.OperationType == ProtoChangeBonusType.ChangeBonusBalance ? BonusType.BonusToBalance : BonusType.BalanceToBonus;
			var abs = Math.Abs(protoObject.ToMoneyWithPrecision(protoObject.IbDelta));
			// Both deltas are made absolute before adding, so an IbDelta of -3 and a ManagerDelta
			// of 2 give 5.
			var delta = abs + Math.Abs(protoObject.ToMoneyWithPrecision(protoObject.ManagerDelta));
			var comment = protoObject.ExternalNote;
			// Credit is decided by an exact match on the external note text.
			var isCredit = comment == "Bonus conversion";
			var stampDateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoObject.ChangeBonusTimestamp);

			return new BonusTransaction(historyId, type, isCredit, delta, comment, stampDateTime);
		}
	}
}
