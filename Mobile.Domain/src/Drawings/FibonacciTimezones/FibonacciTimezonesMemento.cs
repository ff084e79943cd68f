/*
 * Describes the saved state of a Fibonacci timezones drawing and registers how each field is read
 * and written through a Core.Mapper ClassMap. The memento keeps two nested PointMemento anchors,
 * while the map flattens them into four separate keys whose getters and setters reach into
 * StartPoint or EndPoint. Inherited fields such as color, levels, magnet type and opacity are
 * mapped alongside, with Color going through MapAsReference and Levels through MapAsCollection.
 */
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.FibonacciTimezones
{
    public class FibonacciTimezonesMemento : DrawingMementoWithOpacityAndLevels
    {
        public PointMemento StartPoint { get; set; } = new PointMemento();
        public PointMemento EndPoint { get; set; } = new PointMemento();

        // Flat views of the points; the map stores them under these names.
        public double? PriceStart => StartPoint.Price;
        public System.DateTime? DateTimeStart => StartPoint.DateTime;
        public double? PriceEnd => EndPoint.Price;
        public System.DateTime? DateTimeEnd => EndPoint.DateTime;
    }

    /// <summary>
    /// Every key is produced by nameof, so renaming a memento property also changes the name its
    /// value is stored and looked up under.
    /// </summary>
    public class FibonacciTimezonesMementoMap : Core.Mapper.Configuration.ClassMap<
        FibonacciTimezonesMemento>
    {
        public FibonacciTimezonesMementoMap()
        {
            this.Map(
                nameof(FibonacciTimezonesMemento.InstanceId),
                m => m.InstanceId,
                (m, value) => m.InstanceId = value);

            this.Map(
                nameof(FibonacciTimezonesMemento.SymbolName),
                m => m.SymbolName,
                (m, value) => m.SymbolName = value);


            this.Map(
                nameof(FibonacciTimezonesMemento.LineDash),
                m => m.LineDash,
                (m, value) => m.LineDash = value);


            this.Map(
                nameof(FibonacciTimezonesMemento.LineWidth),
                m => m.LineWidth,
                (m, value) => m.LineWidth = value);

            // The key names the read-only PriceStart view, but the setter writes into StartPoint
            // because that view has no setter; the same pattern holds for the other three point
            // keys below.
            this.Map(nameof(FibonacciTimezonesMemento.PriceStart),
                     m => m.StartPoint.Price,
                     (m, value) => m.StartPoint.Price = value);

            this.Map(nameof(FibonacciTimezonesMemento.DateTimeStart),
                     m => m.StartPoint.DateTime,
                     (m, value) => m.StartPoint.DateTime = value);

            this.Map(nameof(FibonacciTimezonesMemento.PriceEnd),
                     m => m.EndPoint.Price,
                     (m, value) => m.EndPoint.Price = value);

            this.Map(nameof(FibonacciTimezonesMemento.DateTimeEnd),
                     m => m.EndPoint.DateTime,
                     (m, value) => m.EndPoint.DateTime = value);

            this.Map(nameof(FibonacciTimezonesMemento.IsLocked),
                     m => m.IsLocked,
                     (m, value) => m.IsLocked = value);

            this.MapAsReference(nameof(FibonacciTimezonesMemento.Color),
                                m => m.Color,
                                (m, value) => m.Color = value);

            // The setter replaces Levels wholesale with the value it is given rather than filling
            // the existing collection item by item.
            this.MapAsCollection(nameof(FibonacciTimezonesMemento.Levels),
                                 m => m.Levels,
                                 (m, value) => m.Levels = value);
            
            this.MapIntEnum(nameof(FibonacciTimezonesMemento.MagnetType),
                            m => m.MagnetType,
                            (m, value) => m.MagnetType = value);

            this.Map(nameof(FibonacciTimezonesMemento.OpacityPercent),
                     m => m.OpacityPercent,
                     (m, value) => m.OpacityPercent = value);
        }
    }
}
