/*
 * Registers named keys for an ellipse memento, each pairing a getter with a setter. Each corner
 * point is split into a price key and a date-time key. The opacity percentage comes from the
 * opacity-capable base type.
 */
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Drawings;
using Core.Mapper.Configuration;

namespace Mobile.Domain.Drawings.Ellipse
{
    public class EllipseMementoMap : ClassMap<EllipseMemento>
    {
        public EllipseMementoMap()
        {
            Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
            // These setters assign into the existing corner objects, so a memento whose corner had
            // been replaced with null would fail here.
            Map("TopLeftPointMementoPrice", m => m.TopLeftPointMemento.Price,
                (m, value) => m.TopLeftPointMemento.Price = value);
            Map("TopLeftPointMementoDateTime", m => m.TopLeftPointMemento.DateTime,
                (m, value) => m.TopLeftPointMemento.DateTime = value);
            Map("BottomRightPointMementoPrice", m => m.BottomRightPointMemento.Price,
                (m, value) => m.BottomRightPointMemento.Price = value);
            Map("BottomRightPointMementoDateTime", m => m.BottomRightPointMemento.DateTime,
                (m, value) => m.BottomRightPointMemento.DateTime = value);
            Map("OpacityPercent", m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map("IsLocked", m => m.IsLocked, (m, value) => m.IsLocked = value);
            MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
            // The magnet type is handled through MapIntEnum, and the setter casts the incoming int
            // back to MagnetType.
            MapIntEnum("MagnetType", m => m.MagnetType, (m, value) => m.MagnetType = (MagnetType)value);
        }
    }
}
