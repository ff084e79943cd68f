using System;

namespace Mobile.Domain.Blotter.Events.FxStreetNews
{
    /// <summary>A news item whose details the blotter renders as HTML.</summary>
    public interface IBlotterNewsItem : IBlotterItem
    {
        string Title { get; }

        string Summary { get; }

        /// <summary>Empty or null when the item has no image.</summary>
        string ImageUrl { get; }
    }
}
