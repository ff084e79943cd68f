/*
 * Mapping that lets the persistence mapper save and restore the per-type parameters dictionary.
 */
using Core.Mapper.Configuration;

namespace Mobile.Domain.Drawings
{
    public class DrawingParametersCollectionMementoMap : ClassMap<DrawingParametersCollectionMemento>
    {
        public DrawingParametersCollectionMementoMap()
        {
            MapAsDictionary(nameof(DrawingParametersCollectionMemento.Parameters), t => t.Parameters, (t, value) => t.Parameters = value);
        }
    }
}
