/*
 * Registers how an arrow-line memento's fields are read and written under named keys, with each
 * Map call pairing a key with a getter and a setter lambda. The start and end points are each
 * split into a separate price key and date-time key.
 */
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Mobile.Domain.Drawings.Beam
{
    public class ArrowLineMementoMap : ClassMap<ArrowLineMemento>
    {
        public ArrowLineMementoMap()
        {
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
            // These setters write into the existing StartPoint and EndPoint objects, so both must
            // be non-null; BeamMemento creates them on construction.
            Map("PriceStart", m => m.StartPoint.Price, (m, value) => m.StartPoint.Price = value);
            Map("DateTimeStart", m => m.StartPoint.DateTime, (m, value) => m.StartPoint.DateTime = value);
            Map("PriceEnd", m => m.EndPoint.Price, (m, value) => m.EndPoint.Price = value);
            Map("DateTimeEnd", m => m.EndPoint.DateTime, (m, value) => m.EndPoint.DateTime = value);
            Map("ExtendToInfinity", m => m.ExtendToInfinity, (m, value) => m.ExtendToInfinity = value);
            Map("ShowAngle", m => m.ShowAngle, (m, value) => m.ShowAngle = value);
            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map("IsLocked", m => m.IsLocked, (m, value) => m.IsLocked = value);
            MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
            MapIntEnum("MagnetType", m => m.MagnetType, (m, value) => m.MagnetType = (MagnetType)value);
        }
    }
}
