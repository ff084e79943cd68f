/*
 * Picks one of two fixed chart and accent colour palettes from the build configuration and
 * forwards every colour property to it. The palette is chosen once in the constructor and never
 * changes, so each property returns the same colour for the life of the instance. Both palette
 * classes fill get-only properties with constant fully opaque colours (alpha 255), so neither one
 * depends on any other state.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.System;
using Mobile.Domain.Application.Configuration;

namespace Mobile.ViewModels.Colors
{
    [Export(typeof(IBrokerSpecificColorsConfiguration))]
    public sealed class BrokerSpecificColorsConfiguration : IBrokerSpecificColorsConfiguration
    {
        /// <summary>
        /// Assigned only in the constructor, so changing the build configuration after construction
        /// does not switch palettes.
        /// </summary>
        private readonly IBrokerSpecificColorsConfiguration _implementation;

        public BrokerSpecificColorsConfiguration(IBuildConfiguration buildConfiguration)
        {

            // IsElronexBroker builds get the Elronex palette; every other build gets the default
            // one. A new palette must implement every property of the interface.
            _implementation = buildConfiguration.IsElronexBroker ? new ElronexColorsConfiguration() : new DefaultColorsConfiguration();
        }

        /// <summary>
        /// Each property reads through to the chosen palette on every access; because the palette
        /// values are get-only initialisers, repeated reads return the same colour.
        /// </summary>
        public Argb TickVolumeDarkTheme => _implementation.TickVolumeDarkTheme;
        public Argb TickVolumeLightTheme => _implementation.TickVolumeLightTheme;
        public Argb UpBar => _implementation.UpBar;
        public Argb DownBar => _implementation.DownBar;
        public Argb DotsChartStroke => _implementation.DotsChartStroke;
        public Argb LineChartStroke => _implementation.LineChartStroke;
        public Argb MainArgb => _implementation.MainArgb;
        public Argb PositiveAccent => _implementation.PositiveAccent;
        public Argb NegativeAccent => _implementation.NegativeAccent;
        public Argb TextAccent => _implementation.TextAccent;

    }

    /// <summary>
    /// Used for every build that is not IsElronexBroker. UpBar and LineChartStroke share one green,
    /// and DownBar, DotsChartStroke and NegativeAccent share one orange, so changing one of them
    /// does not change the others.
    /// </summary>
    public class DefaultColorsConfiguration : IBrokerSpecificColorsConfiguration
    {
        public Argb TickVolumeLightTheme { get; } = Argb.From(255, 187, 225, 239);
        public Argb UpBar { get; } = Argb.From(255, 0, 147, 68);
        public Argb DownBar { get; } = Argb.From(255, 240, 88, 36);
        public Argb DotsChartStroke { get; } = Argb.From(255, 240, 88, 36);
        public Argb LineChartStroke { get; } = Argb.From(255, 0, 147, 68);
        public Argb TickVolumeDarkTheme { get; } = Argb.From(255, 28, 79, 96);
        public Argb MainArgb { get; } = Argb.From(255, 27, 81, 128);
        public Argb PositiveAccent { get; } = Argb.From(255, 0, 147, 69);
        public Argb NegativeAccent { get; } = Argb.From(255, 240, 88, 36);
        public Argb TextAccent { get; } = Argb.From(255, 27, 81, 158);

    }

    /// <summary>
    /// UpBar, LineChartStroke and PositiveAccent share one colour here, while NegativeAccent is
    /// separate from DownBar and DotsChartStroke. TickVolumeDarkTheme has the same value as in the
    /// default palette.
    /// </summary>
    public class ElronexColorsConfiguration : IBrokerSpecificColorsConfiguration
    {
        public Argb TickVolumeDarkTheme { get; } = Argb.From(255, 28, 79, 96);
        public Argb TickVolumeLightTheme { get; } = Argb.From(255, 179, 226, 232);
        public Argb UpBar { get; } = Argb.From(255, 0, 174, 197);
        public Argb DownBar { get; } = Argb.From(255, 206, 0, 55);
        public Argb DotsChartStroke { get; } = Argb.From(255, 206, 0, 55);
        public Argb LineChartStroke { get; } = Argb.From(255, 0, 174, 197);
        public Argb MainArgb { get; } = Argb.From(255, 22, 93, 115);
        public Argb PositiveAccent { get; } = Argb.From(255, 0, 174, 197);
        public Argb NegativeAccent { get; } = Argb.From(255, 253, 43, 81);
        public Argb TextAccent { get; } = Argb.From(255, 22, 93, 115);
    }
}
