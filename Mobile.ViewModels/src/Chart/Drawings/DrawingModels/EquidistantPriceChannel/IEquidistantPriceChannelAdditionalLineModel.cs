using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel {

    /// <summary>
    /// The channel's additional line: a line shape plus a dot shape used as its middle marker.
    /// </summary>
    public interface IEquidistantPriceChannelAdditionalLineModel {
        ILineShape LineShape { get; }
        IDotShape MiddleMarkerShape { get; }
    }
}
