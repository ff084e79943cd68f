/*
 * Registers named keys for an equidistant price channel memento, each pairing a getter with a
 * setter. The start and end points are split into price keys and date-time keys. The channel
 * distance, line style, lock state, color and magnet type are mapped alongside them.
 */
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Mobile.Domain.Drawings.EquidistantChannel
{
    public class EquidistantPriceChannelMementoMap : ClassMap<EquidistantPriceChannelMemento>
    {
        public EquidistantPriceChannelMementoMap()
        {
            Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map("SymbolName", m => m.SymbolName, (m, value) => m.SymbolName = value);
            // The point setters write into the existing StartPoint and EndPoint objects rather
            // than replacing them, so both objects must already exist.
            Map("PriceStart", m => m.StartPoint.Price, (m, value) => m.StartPoint.Price = value);
            Map("DateTimeStart", m => m.StartPoint.DateTime, (m, value) => m.StartPoint.DateTime = value);
            Map("PriceEnd", m => m.EndPoint.Price, (m, value) => m.EndPoint.Price = value);
            Map("DateTimeEnd", m => m.EndPoint.DateTime, (m, value) => m.EndPoint.DateTime = value);
            Map("Distance", m => m.Distance, (m, value) => m.Distance = value);
            Map("ExtendToInfinity", m => m.ExtendToInfinity, (m, value) => m.ExtendToInfinity = value);
            Map("ShowAngle", m => m.ShowAngle, (m, value) => m.ShowAngle = value);
            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map("IsLocked", m => m.IsLocked, (m, value) => m.IsLocked = value);
            // Color goes through MapAsReference, unlike the scalar properties that are mapped with
            // Map.
            MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
            MapIntEnum("MagnetType", m => m.MagnetType, (m, value) => m.MagnetType = (MagnetType)value);
        }
    }
}
