/*
 * Serves StaticIndicatorMetadata.Metadatas through IMetadataProvider; the constructor captures the
 * array, and each call returns that same uncopied reference.
 */
using Core.Container.Attributes;

namespace Mobile.AlgoModel.Metadata;

[Export(typeof(IMetadataProvider))]
public class MetadataProvider : IMetadataProvider
{
    private readonly IndicatorMetadata[] _metadatas;

    public MetadataProvider()
    {
        _metadatas = StaticIndicatorMetadata.Metadatas;
    }

    public IndicatorMetadata[] GetMetadata()
    {
        return _metadatas;
    }
}
