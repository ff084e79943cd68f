using System;

namespace Mobile.Domain.Blotter.Events.FxStreetNews
{
    /// <summary>A financial or crypto news article; its item type tells whether it has an image.</summary>
    public sealed class FxStreetNewsItem : BlotterItemBase, IBlotterNewsItem
    {
        public FxStreetNewsItem(long? itemId, DateTime utcItemTime, string analyticItemType, BlotterItemType itemType,
            string title, string summary, string imageUrl, string content) : base(itemId, utcItemTime, analyticItemType, itemType)
        {
            Title = title;
            Summary = summary;
            ImageUrl = imageUrl;
            Content = content;
        }

        public string Title { get; }

        public string Summary { get; }

        public string ImageUrl { get; }

        public string Content { get; }
    }
}
