using System;

namespace Mobile.Domain.Blotter.Events.FxStreetNews
{
    public interface IBlotterNewsItem
    {
    }
}
