using System.Runtime.Serialization;

namespace Mobile.Domain.ProfileManagement.Messaging.Messages.Client
{
    /// <summary>
    /// Client's actions.
    /// </summary>
    [DataContract]
    public enum ClientActionType
    {
        /// <summary>
        /// Submit pending.
        /// </summary>
        Submitting,

        /// <summary>
        /// Submit done.
        /// </summary>
        Submitted
    }
}
