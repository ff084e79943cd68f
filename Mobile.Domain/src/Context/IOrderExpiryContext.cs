using System;

namespace Mobile.Domain.Context
{
    /// <summary>
    /// The expiry of a pending order being edited, in the user's time.
    /// </summary>
    public interface IOrderExpiryContext : IDisposable
    {
        bool IsEnabled { get; set; }

        DateTime ExpiryDateTime { get; set; }

        /// <summary>The expiry in UTC, or null when expiry is off.</summary>
        DateTime? UtcExpiryDateTime { get; }

        event Action IsEnabledChanged;

        event Action ExpiryDateTimeChanged;
    }
}
