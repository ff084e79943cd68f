/*
 * Extends the base autochartist view model with nullable score values, a time frame, two kind
 * flags, and display strings for the resistance level and each predefined target.
 */
using JetBrains.Annotations;
using Mobile.Domain.TrendBars;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
    public interface IExtendedAutochartistViewModel : IAutochartistViewModel
    {
        /// <summary>
        /// The int? members may be null, while every string member here is annotated NotNull.
        /// </summary>
        int? VolumeIncrease { get; }
        [NotNull] string TrendChangeString { get; }
        int? InitialTrend { get; }
        int? Uniformity { get; }
        int? Breakout { get; }
        int? Clarity { get; }
        TimeFrame TimeFrame { get; }
        
        /// <summary>
        /// These are two separate flags rather than one enum, so the type alone does not keep both
        /// from being true.
        /// </summary>
        bool IsKeyLevelAutochartist { get; }
        bool IsFibonacciAutochartist { get; }

        [NotNull] string ResistanceLevelString { get; }
        int? TimeSymmetry { get; }
        int? PriceSymmetry { get; }
        /// <summary>
        /// Each TargetN string pairs with the constant of the same number in
        /// AutochartistPredefinedTargetsValues.
        /// </summary>
        [NotNull] string Target3String { get; }
        [NotNull] string Target5String { get; }
        [NotNull] string Target6String { get; }
        [NotNull] string Target7String { get; }
        [NotNull] string Target10String { get; }
        [NotNull] string Target12String { get; }
        [NotNull] string Target16String { get; }
    }
}
