/*
 * Exposes the full array of known indicator metadata.
 */
namespace Mobile.AlgoModel.Metadata
{
    public interface IIndicatorRegistry
    {
        IndicatorMetadata[] IndicatorMetadatas { get; }
    }
}
