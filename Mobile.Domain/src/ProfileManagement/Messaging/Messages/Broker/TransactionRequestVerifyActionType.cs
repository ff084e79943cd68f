using System.Runtime.Serialization;

namespace Mobile.Domain.ProfileManagement.Messaging.Messages.Broker
{
    /// <summary>
    /// Broker's action with Client.
    /// </summary>
    [DataContract]
    public enum TransactionRequestVerifyActionType
    {
        /// <summary>
        /// Accepted.
        /// </summary>
        Accepted,

        /// <summary>
        /// Declined.
        /// </summary>
        Declined
    }
}
