/*
 * Tells the mapper how to read and write each of TutorialMemento's eight properties, with one Map
 * call per property giving a selector, a getter and a setter. The two enum properties get int type
 * converters, and the strings, ints and bool are mapped with no converter.
 */
using Core.Mapper.Configuration;
using Core.Mapper.Converters;
using Mobile.Domain.Traders;
using Mobile.Domain.Tutorial;
//======================================================================================================================

namespace Mobile.Infrastructure.Tutorial.Persistence
{
    public class TutorialMementoMap : ClassMap<TutorialMemento>
    {
        public TutorialMementoMap()
        {
            Map(t => t.LastStep,
                t => t.LastStep,
                (t, value) => t.LastStep = value)
                .UseTypeConverter<EnumToIntConverter<TutorialStep>>();

            // SelectedTradeSide is nullable and starts as null, so it gets
            // NullableEnumToIntConverter rather than the plain converter used for LastStep.
            Map(t => t.SelectedTradeSide,
                t => t.SelectedTradeSide,
                (t, value) => t.SelectedTradeSide = value)
                .UseTypeConverter<NullableEnumToIntConverter<TradeSide>>();

            Map(t => t.SelectedSymbolForPosition,
                t => t.SelectedSymbolForPosition,
                (t, value) => t.SelectedSymbolForPosition = value);

            Map(t => t.ProgressBarValue,
                t => t.ProgressBarValue,
                (t, value) => t.ProgressBarValue = value);

            Map(t => t.ShownFrom,
                t => t.ShownFrom,
                (t, value) => t.ShownFrom = value);

            Map(t => t.TradeResult,
                t => t.TradeResult,
                (t, value) => t.TradeResult = value);

            Map(t => t.CountOfSteps,
                t => t.CountOfSteps,
                (t, value) => t.CountOfSteps = value);

            Map(t => t.TutorialShownEventSent,
                t => t.TutorialShownEventSent,
                (t, value) => t.TutorialShownEventSent = value);
        }
    }
}
