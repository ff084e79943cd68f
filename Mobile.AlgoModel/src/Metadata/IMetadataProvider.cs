/*
 * Returns an array of indicator metadata on each call.
 */
namespace Mobile.AlgoModel.Metadata
{
    public interface IMetadataProvider
    {
        IndicatorMetadata[] GetMetadata();
    }
}
