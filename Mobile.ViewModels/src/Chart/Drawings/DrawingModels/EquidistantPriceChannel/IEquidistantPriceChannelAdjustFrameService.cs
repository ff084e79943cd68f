namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel {

    /// <summary>
    /// Adjusts the frame of an equidistant price channel rendering model in place and returns
    /// nothing.
    /// </summary>
    public interface IEquidistantPriceChannelAdjustFrameService {
        void AdjustFrame(IEquidistantPriceChannelRenderingModel equidistantPriceChannelRenderingModel);
    }
}
