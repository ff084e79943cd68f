/*
 * Registers how each PitchforkMemento field is read and written under a string key for
 * Core.Mapper. The anchors A, B and C are each flattened into a price key and a date-time key,
 * with the getters and setters reaching into the nested PointA, PointB and PointC. PitchforkType
 * and MagnetType go through MapIntEnum, Color through MapAsReference and Levels through
 * MapAsCollection.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Persistence;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.Pitchfork
{
    public class PitchforkMementoMap : ClassMap<PitchforkMemento>
    {
        public PitchforkMementoMap()
        {
            Map(nameof(PitchforkMemento.InstanceId),
            m => m.InstanceId,
            (m, value) => m.InstanceId = value);

            Map(nameof(PitchforkMemento.SymbolName),
            m => m.SymbolName,
            (m, value) => m.SymbolName = value);


            Map(nameof(PitchforkMemento.LineDash),
            m => m.LineDash,
            (m, value) => m.LineDash = value);


            Map(nameof(PitchforkMemento.LineWidth),
            m => m.LineWidth,
            (m, value) => m.LineWidth = value);

            // Keys come from nameof, so renaming PricePointA or any other named property changes
            // the key its value is stored under.
            Map(nameof(PitchforkMemento.PricePointA),
            m => m.PointA.Price,
            (m, value) => m.PointA.Price = value);

            Map(nameof(PitchforkMemento.DateTimePointA),
            m => m.PointA.DateTime,
            (m, value) => m.PointA.DateTime = value);

            Map(nameof(PitchforkMemento.PricePointB),
            m => m.PointB.Price,
            (m, value) => m.PointB.Price = value);

            Map(nameof(PitchforkMemento.DateTimePointB),
            m => m.PointB.DateTime,
            (m, value) => m.PointB.DateTime = value);

            Map(nameof(PitchforkMemento.PricePointC),
            m => m.PointC.Price,
            (m, value) => m.PointC.Price = value);

            Map(nameof(PitchforkMemento.DateTimePointC),
            m => m.PointC.DateTime,
            (m, value) => m.PointC.DateTime = value);

            Map(nameof(PitchforkMemento.IsLocked),
            m => m.IsLocked,
            (m, value) => m.IsLocked = value);

            MapAsReference(nameof(PitchforkMemento.Color),
            m => m.Color,
            (m, value) => m.Color = value);

            // The setter swaps in the whole Levels collection it receives instead of merging into
            // the existing one.
            MapAsCollection(nameof(PitchforkMemento.Levels),
            m => m.Levels,
            (m, value) => m.Levels = value);

            MapIntEnum(nameof(PitchforkMemento.PitchforkType),
            x => x.PitchforkType,
            (t, value) => t.PitchforkType = value);

            MapIntEnum(nameof(PitchforkMemento.MagnetType),
            m => m.MagnetType,
            (m, value) => m.MagnetType = value);

            Map(nameof(PitchforkMemento.OpacityPercent),
            m => m.OpacityPercent,
            (m, value) => m.OpacityPercent = value);

        }
    }
}
