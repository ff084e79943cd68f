/*
 * Registers how a RectangleMemento is read and written through a ClassMap, pairing a getter with a
 * setter for each saved field. Each corner point is split into separate price and time entries.
 * Color uses MapAsReference, MagnetType uses MapIntEnum, and every other field uses plain Map.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.Rectangle
{
    public class RectangleMementoMap : ClassMap<RectangleMemento>
    {
        public RectangleMementoMap()
        {
            Map(m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map(m => m.SymbolName, (m, value) => m.SymbolName = value);

            // These setters write into the existing point objects. A point replaced with null
            // would make them throw NullReferenceException, so the memento's initializers must run
            // first.
            Map(m => m.TopLeftPointMemento.Price, (m, value) => m.TopLeftPointMemento.Price = value);
            Map(m => m.TopLeftPointMemento.DateTime, (m, value) => m.TopLeftPointMemento.DateTime = value);
            Map(m => m.BottomRightPointMemento.Price, (m, value) => m.BottomRightPointMemento.Price = value);
            Map(m => m.BottomRightPointMemento.DateTime, (m, value) => m.BottomRightPointMemento.DateTime = value);
            Map(m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
            Map(m => m.LineDash, (m, value) => m.LineDash = value);
            Map(m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map(m => m.IsLocked, (m, value) => m.IsLocked = value);
            MapAsReference(m => m.Color, (m, value) => m.Color = value);
            MapIntEnum(m => m.MagnetType, (m, value) => m.MagnetType = value);
        }
    }
}
