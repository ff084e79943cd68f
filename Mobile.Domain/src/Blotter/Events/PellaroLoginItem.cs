/*
 * An immutable blotter item for one login: the app and device names, city, client IP and
 * coordinates, plus the shared id, time and analytics type.
 */
using System;

namespace Mobile.Domain.Blotter.Events
{
    /// <summary>A login to the user's Pellaro account, with the device and place it came from.</summary>
    public sealed class PellaroLoginItem : IBlotterItem
    {
        /// <summary>
        /// The fixed kind LoginItem, which ItemType returns.
        /// </summary>
        public const BlotterItemType BlotterItemType = Events.BlotterItemType.LoginItem;

        public PellaroLoginItem(long itemId, DateTime utcItemTime, string analyticItemType, string appName, string deviceName,
            string city, string clientIp, double latitude, double longitude)
        {
            DynamicAndNotUniqueId = itemId;
            UtcItemTime = utcItemTime;
            AnalyticItemType = analyticItemType;
            AppName = appName;
            DeviceName = deviceName;
            City = city;
            // The client IP is kept as an unparsed string.
            ClientIp = clientIp;
            Latitude = latitude;
            Longitude = longitude;
        }

        public long? DynamicAndNotUniqueId { get; }

        public BlotterItemType ItemType => BlotterItemType;

        public string AnalyticItemType { get; }

        public DateTime UtcItemTime { get; }

        public string AppName { get; }

        public string DeviceName { get; }

        public string City { get; }

        public string ClientIp { get; }

        /// <summary>
        /// The coordinates are doubles with no range check, so any values passed in are kept.
        /// </summary>
        public double Latitude { get; }

        public double Longitude { get; }
    }
}
