/*
 * Registers the key, getter and setter for each FibonacciRetracementMemento field in a Core.Mapper
 * class map. It uses the same keys as the fan map, including the flattened PriceStart,
 * DateTimeStart, PriceEnd and DateTimeEnd. It has a single Levels collection rather than separate
 * price and time lists.
 */
using System;
using Core.Mapper.Configuration;

namespace Mobile.Domain.Drawings.FibonacciRetracement
{
    public class FibonacciRetracementMementoMap: ClassMap<FibonacciRetracementMemento>
    {
        public FibonacciRetracementMementoMap()
        {
            Map(nameof(FibonacciRetracementMemento.InstanceId), m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map(nameof(FibonacciRetracementMemento.SymbolName), m => m.SymbolName, (m, value) => m.SymbolName = value);
            Map(nameof(FibonacciRetracementMemento.LineDash), m => m.LineDash, (m, value) => m.LineDash = value);
            Map(nameof(FibonacciRetracementMemento.LineWidth), m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map(nameof(FibonacciRetracementMemento.ShowPrices), m => m.ShowPrices, (m, value) => m.ShowPrices = value);
            // Literal keys stay the same if StartPoint or EndPoint is renamed. The setters write
            // into the existing point objects rather than replacing them.
            Map("PriceStart", m => m.StartPoint.Price, (m, value) => m.StartPoint.Price = value);
            Map("DateTimeStart", m => m.StartPoint.DateTime, (m, value) => m.StartPoint.DateTime = value);
            Map("PriceEnd", m => m.EndPoint.Price, (m, value) => m.EndPoint.Price = value);
            Map("DateTimeEnd", m => m.EndPoint.DateTime, (m, value) => m.EndPoint.DateTime = value);
           
            
            Map(nameof(FibonacciRetracementMemento.IsLocked), m => m.IsLocked, (m, value) => m.IsLocked = value);
            MapAsReference(nameof(FibonacciRetracementMemento.Color), m => m.Color, (m, value) => m.Color = value);
            MapAsCollection(nameof(FibonacciRetracementMemento.Levels), m => m.Levels, (m, value) => m.Levels = value);
            MapIntEnum(nameof(FibonacciRetracementMemento.MagnetType), m => m.MagnetType, (m, value) => m.MagnetType = value);
            // This key comes from nameof, so it follows the property's name.
            Map(nameof(FibonacciRetracementMemento.OpacityPercent), m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
        }
    }
}
