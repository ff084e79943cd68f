/*
 * Registers a string key, a getter and a setter for each FibonacciFanMemento field in a
 * Core.Mapper class map. Most keys come from nameof, so renaming a property also renames its key.
 * The start and end coordinates are instead flattened into four fixed literal keys. Every getter
 * and setter is a lambda that acts on an existing memento instance.
 */
using Core.Mapper.Configuration;

namespace Mobile.Domain.Drawings.FibonacciFan
{
    public class FibonacciFanMementoMap: ClassMap<FibonacciFanMemento>
    {
        public FibonacciFanMementoMap()
        {
            Map(nameof(FibonacciFanMemento.InstanceId), m => m.InstanceId, (m, value) => m.InstanceId = value);
            Map(nameof(FibonacciFanMemento.SymbolName), m => m.SymbolName, (m, value) => m.SymbolName = value);
            Map(nameof(FibonacciFanMemento.LineDash), m => m.LineDash, (m, value) => m.LineDash = value);
            Map(nameof(FibonacciFanMemento.LineWidth), m => m.LineWidth, (m, value) => m.LineWidth = value);
            Map(nameof(FibonacciFanMemento.OpacityPercent), m => m.OpacityPercent, (m, value) => m.OpacityPercent = value);
            // These four keys reach into StartPoint and EndPoint, so both must be non-null, which
            // the memento's initializers ensure. For example, reading "PriceStart" returns
            // m.StartPoint.Price.
            Map("PriceStart", m => m.StartPoint.Price, (m, value) => m.StartPoint.Price = value);
            Map("DateTimeStart", m => m.StartPoint.DateTime, (m, value) => m.StartPoint.DateTime = value);
            Map("PriceEnd", m => m.EndPoint.Price, (m, value) => m.EndPoint.Price = value);
            Map("DateTimeEnd", m => m.EndPoint.DateTime, (m, value) => m.EndPoint.DateTime = value);
            Map(nameof(FibonacciFanMemento.IsLocked), m => m.IsLocked, (m, value) => m.IsLocked = value);
            Map(nameof(FibonacciFanMemento.ShowPrices), m => m.ShowPrices, (m, value) => m.ShowPrices = value);
            MapAsReference(nameof(FibonacciFanMemento.Color), m => m.Color, (m, value) => m.Color = value);
            // Each level array is registered as its own collection under its own key.
            MapAsCollection(nameof(FibonacciFanMemento.PriceLevels), m => m.PriceLevels, (m, value) => m.PriceLevels = value);
            MapAsCollection(nameof(FibonacciFanMemento.TimeLevels), m => m.TimeLevels, (m, value) => m.TimeLevels = value);
            MapIntEnum(nameof(FibonacciFanMemento.MagnetType), m => m.MagnetType, (m, value) => m.MagnetType = value);
        }
    }
}
