/*
 * Tells the mapper how to read and write each stored field of a triangle memento. Each point is
 * flattened into separate price and time entries.
 */
using Core.Mapper.Configuration;

namespace Mobile.Domain.Drawings.Triangle
{
    public class TriangleMementoMap : ClassMap<TriangleMemento>
    {
        public TriangleMementoMap()
        {
            Map(m => m.InstanceId, (m, value) => { m.InstanceId = value; });

            Map(m => m.SymbolName, (m, value) => { m.SymbolName = value; });

            // These setters write into the existing point object and rely on TriangleMemento
            // creating it. A point memento set to null would make them throw
            // NullReferenceException.
            Map(m => m.PointAMemento.Price, (m, value) => m.PointAMemento.Price = value);

            Map(m => m.PointAMemento.DateTime, (m, value) => m.PointAMemento.DateTime = value);


            Map(m => m.PointBMemento.Price, (m, value) => m.PointBMemento.Price = value);

            Map(m => m.PointBMemento.DateTime, (m, value) => m.PointBMemento.DateTime = value);


            Map(m => m.PointCMemento.Price, (m, value) => m.PointCMemento.Price = value);

            Map(m => m.PointCMemento.DateTime, (m, value) => m.PointCMemento.DateTime = value);

            Map(m => m.OpacityPercent, (m, value) => { m.OpacityPercent = value; });

            Map(m => m.LineDash, (m, value) => { m.LineDash = value; });

            Map(m => m.LineWidth, (m, value) => { m.LineWidth = value; });

            Map(m => m.IsLocked, (m, value) => { m.IsLocked = value; });

            MapAsReference(m => m.Color, (m, value) => { m.Color = value; });

            MapIntEnum(m => m.MagnetType, (m, value) => { m.MagnetType = value; });
        }
    }
}
