/*
 * Maps hub notification types to email alert types and back, one case per type. The two methods
 * must list the same twelve pairs for a value to round trip. Any value missing from a switch
 * throws ArgumentOutOfRangeException naming that value instead of mapping to a default.
 */
using System;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.EmailAlerts;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public static class NotificationTypeExtensions
    {
        /// <summary>
        /// Example: ProtoCHNotificationType.StopLoss gives EmailAlertType.StopLoss, while a type
        /// with no case throws.
        /// </summary>
        public static EmailAlertType ToDomainEventType(this ProtoCHNotificationType type)
        {
            switch (type)
            {
                case ProtoCHNotificationType.DailyAccountStatus: return EmailAlertType.DailyAccountStatus;
                case ProtoCHNotificationType.StopOut: return EmailAlertType.StopOut;
                case ProtoCHNotificationType.TakeProfit: return EmailAlertType.TakeProfit;
                case ProtoCHNotificationType.StopLoss: return EmailAlertType.StopLoss;
                case ProtoCHNotificationType.PendingOrderFilled: return EmailAlertType.PendingOrderFilled;
                case ProtoCHNotificationType.DepositOrWithdrawal: return EmailAlertType.DepositOrWithdrawal;
                case ProtoCHNotificationType.Rate: return EmailAlertType.Rate;
                case ProtoCHNotificationType.PriceAlert: return EmailAlertType.PriceAlert;
                case ProtoCHNotificationType.PriceActionAlert: return EmailAlertType.PriceActionAlert;
                // The three margin level thresholds map one to one by their number.
                case ProtoCHNotificationType.MarginLevelThreshold1: return EmailAlertType.MarginLevelThreshold1;
                case ProtoCHNotificationType.MarginLevelThreshold2: return EmailAlertType.MarginLevelThreshold2;
                case ProtoCHNotificationType.MarginLevelThreshold3: return EmailAlertType.MarginLevelThreshold3;
                // The exception's parameter name is "type", and its message is the value followed
                // by " not supported".
                default: throw new ArgumentOutOfRangeException(nameof(type), type + " not supported");
            }
        }

        public static ProtoCHNotificationType ToProtoEventType(this EmailAlertType type)
        {
            switch (type)
            {
                case EmailAlertType.DailyAccountStatus: return ProtoCHNotificationType.DailyAccountStatus;
                case EmailAlertType.StopOut: return ProtoCHNotificationType.StopOut;
                case EmailAlertType.TakeProfit: return ProtoCHNotificationType.TakeProfit;
                case EmailAlertType.StopLoss: return ProtoCHNotificationType.StopLoss;
                case EmailAlertType.PendingOrderFilled: return ProtoCHNotificationType.PendingOrderFilled;
                case EmailAlertType.DepositOrWithdrawal: return ProtoCHNotificationType.DepositOrWithdrawal;
                case EmailAlertType.Rate: return ProtoCHNotificationType.Rate;
                case EmailAlertType.PriceAlert: return ProtoCHNotificationType.PriceAlert;
                case EmailAlertType.PriceActionAlert: return ProtoCHNotificationType.PriceActionAlert;
                case EmailAlertType.MarginLevelThreshold1: return ProtoCHNotificationType.MarginLevelThreshold1;
                case EmailAlertType.MarginLevelThreshold2: return ProtoCHNotificationType.MarginLevelThreshold2;
                case EmailAlertType.MarginLevelThreshold3: return ProtoCHNotificationType.MarginLevelThreshold3;
                // Same failure as the other direction, so an unmapped alert type stops the
                // conversion to the hub type with an exception.
                default: throw new ArgumentOutOfRangeException(nameof(type), type + " not supported");
            }
        }
    }
}
