using System.Runtime.Serialization;

namespace Mobile.Domain.ProfileManagement.Messaging.Messages.Broker
{
    /// <summary>
    /// Type of message to send.
    /// </summary>
    [DataContract]
    public enum ValidationMessageType
    {
        /// <summary>
        /// Unvalidate is 0 and so the default; Validate is 1.
        /// </summary>
        Unvalidate,

        Validate
    }
}
