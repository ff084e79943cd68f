/*
 * Extends the autochartist view model with detail values. It copies the integer metrics, the time
 * frame taken from the minute interval and the key-level and Fibonacci flags once in the
 * constructor. Culture-sensitive strings cover the resistance level, the trend change and seven
 * price targets, and the targets are formatted with the symbol context's price digits. EmptyValue
 * is overridden to the localized NA, so the base length and prediction strings show NA instead of
 * a dash. OnCurrentCultureChanged refreshes the base fields first and then these.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Context;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.Domain.TrendBars;
using Mobile.Domain.Localization;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
    [Export(InstanceKind.MultiInstance, typeof(IExtendedAutochartistViewModel))]
    public class ExtendedAutochartistViewModel : AutochartistViewModel, IExtendedAutochartistViewModel
    {
        private readonly ICalculatedField<string> _resistanceLevelStringField;
        /// <summary>
        /// Supplies the digit info used to format the target prices each time a target field is
        /// computed.
        /// </summary>
        private readonly ISymbolContext _symbolContext;
        private readonly ICalculatedField<string> _target10StringField;
        private readonly ICalculatedField<string> _target12StringField;
        private readonly ICalculatedField<string> _target16StringField;
        private readonly ICalculatedField<string> _target3StringField;
        private readonly ICalculatedField<string> _target5StringField;
        private readonly ICalculatedField<string> _target6StringField;
        private readonly ICalculatedField<string> _target7StringField;
        private readonly ICalculatedField<string> _trendChangeStringField;

        public ExtendedAutochartistViewModel(IAutochartist autochartist, ISymbolContext symbolContext, IFactory<string, IImageViewModel> imageViewModelFactory,
            IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider, ICancellationTokenSourceFactory cancellationTokenSourceFactory,
            ICurrentCultureService currentCultureService)
            : base(autochartist, imageViewModelFactory, userTimeStringWithOffsetProvider, cancellationTokenSourceFactory, currentCultureService)
        {
            _symbolContext = symbolContext;
            // These checked casts throw OverflowException from the constructor when the value lies
            // outside the int range. The casts on the next lines use the default context.
            VolumeIncrease = checked((int?)autochartist.VolumeIncrease);
            InitialTrend = (int?)autochartist.InitialTrend;
            Uniformity = (int?)autochartist.Uniformity;
            Breakout = (int?)autochartist.Breakout;
            Clarity = (int?)autochartist.Clarity;
            // Interval is a number of minutes that is mapped to a TimeFrame.
            TimeFrame = TimeFrameExtensions.FromMinutesToTimeFrame(autochartist.Interval);
            // Both flags are false for any other autochartist type.
            IsKeyLevelAutochartist = autochartist.Type == AutochartistType.KeyLevel;
            IsFibonacciAutochartist = autochartist.Type == AutochartistType.Fibonacci;
            TimeSymmetry = checked((int?)autochartist.TimeSymmetry);
            PriceSymmetry = checked((int?)autochartist.PriceSymmetry);

            _trendChangeStringField = this.CreateCalculatedField("TrendChangeString", () => GetTrendChangeString(autochartist.TrendChange));
            _resistanceLevelStringField = this.CreateCalculatedField("ResistanceLevelString",
                () => GetValueOrNaString(autochartist.ResistanceLevel));
            _target3StringField = this.CreateCalculatedField("Target3String",
                () => GetPriceFormattedValueOrNaString(autochartist.Targets.Target3));
            _target5StringField = this.CreateCalculatedField("Target5String",
                () => GetPriceFormattedValueOrNaString(autochartist.Targets.Target5));
            _target6StringField = this.CreateCalculatedField("Target6String",
                () => GetPriceFormattedValueOrNaString(autochartist.Targets.Target6));
            _target7StringField = this.CreateCalculatedField("Target7String",
                () => GetPriceFormattedValueOrNaString(autochartist.Targets.Target7));
            _target10StringField = this.CreateCalculatedField("Target10String",
                () => GetPriceFormattedValueOrNaString(autochartist.Targets.Target10));
            _target12StringField = this.CreateCalculatedField("Target12String",
                () => GetPriceFormattedValueOrNaString(autochartist.Targets.Target12));
            _target16StringField = this.CreateCalculatedField("Target16String",
                () => GetPriceFormattedValueOrNaString(autochartist.Targets.Target16));
        }

        /// <summary>
        /// This changes what the base length and prediction formatters return for null. The base
        /// direction string keeps its own dash.
        /// </summary>
        protected override string EmptyValue => MobileStrings.NA;

        public int? VolumeIncrease { get; }
        public string TrendChangeString => _trendChangeStringField.Value;
        public int? InitialTrend { get; }
        public int? Uniformity { get; }
        public int? Breakout { get; }
        public int? Clarity { get; }
        public TimeFrame TimeFrame { get; }
        public bool IsKeyLevelAutochartist { get; }
        public bool IsFibonacciAutochartist { get; }
        public string ResistanceLevelString => _resistanceLevelStringField.Value;
        public int? TimeSymmetry { get; }
        public int? PriceSymmetry { get; }
        public string Target3String => _target3StringField.Value;
        public string Target5String => _target5StringField.Value;
        public string Target6String => _target6StringField.Value;
        public string Target7String => _target7StringField.Value;
        public string Target10String => _target10StringField.Value;
        public string Target12String => _target12StringField.Value;
        public string Target16String => _target16StringField.Value;

        /// <summary>
        /// The base refresh runs first, then the nine detail fields.
        /// </summary>
        public override void OnCurrentCultureChanged()
        {
            base.OnCurrentCultureChanged();
            _target3StringField.Refresh();
            _target5StringField.Refresh();
            _target6StringField.Refresh();
            _target7StringField.Refresh();
            _target10StringField.Refresh();
            _target12StringField.Refresh();
            _target16StringField.Refresh();
            _resistanceLevelStringField.Refresh();
            _trendChangeStringField.Refresh();
        }

        /// <summary>
        /// Null gives NA. Otherwise the value is cast to decimal, which throws for NaN, infinity or
        /// out-of-range doubles, and is then formatted with the symbol's digits.
        /// </summary>
        private string GetPriceFormattedValueOrNaString(double? volumeIncrease)
        {
            if (volumeIncrease == null)
            {
                return MobileStrings.NA;
            }

            // The context value is read each time the field is computed, so the digits in effect
            // at that moment are used.
            return _symbolContext.Value.DigitsInfo.FormatPrice((decimal)volumeIncrease.Value);
        }

        private string GetValueOrNaString(double? volumeIncrease)
        {
            if (volumeIncrease == null)
            {
                return MobileStrings.NA;
            }

            // Shows up to eight decimals with no trailing zeros or grouping. For example, 1.5
            // gives "1.5", 2.0 gives "2", and 1.123456789 gives "1.12345679".
            return $"{volumeIncrease:0.########}";
        }

        private static string GetTrendChangeString(string trendChange) => trendChange ?? MobileStrings.NA;
    }
}
