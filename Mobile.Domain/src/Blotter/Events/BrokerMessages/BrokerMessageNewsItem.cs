/*
 * A broker message with a title, a summary and an image link; the base class keeps the shared id,
 * time and analytics type.
 */
using System;

namespace Mobile.Domain.Blotter.Events.BrokerMessages
{
    public class BrokerMessageNewsItem : BlotterItemBase, IBrokerMessageNewsItem
    {
        /// <summary>
        /// Always reports BrokerMessage as its type, subclasses included.
        /// </summary>
        public BrokerMessageNewsItem(long? itemId, DateTime utcItemTime, string analyticItemType, string title, string summary, string imageUrl)
            : base(itemId, utcItemTime, analyticItemType, BlotterItemType.BrokerMessage)
        {
            Title = title;
            Summary = summary;
            ImageUrl = imageUrl;
        }

        public string Title { get; }

        public string Summary { get; }

        public string ImageUrl { get; }
    }
}
