/*
 * Turns one autochartist pattern into display strings. Direction, length, prediction price and
 * pattern name sit in calculated fields that re-run their formatters whenever the current culture
 * changes. The identified time string is produced once, asynchronously, after the user time
 * provider is ready. An image view model for the pattern URL is created up front, and its
 * Initialization task is exposed as this model's own. Dispose unregisters the culture listener,
 * disposes the image and cancels the token that guards the pending time lookup.
 */
using Core.Tools.Cancellation;
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists
{
    [Export(InstanceKind.MultiInstance, typeof(IAutochartistViewModel))]
    public class AutochartistViewModel : ViewModel, IAutochartistViewModel, ICurrentCultureChangedListener
    {
        /// <summary>
        /// The token is captured once from the source so that the async time lookup can check it
        /// after awaiting.
        /// </summary>
        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ICalculatedField<string> _directionString;
        private readonly ICalculatedField<string> _lengthStringField;
        private readonly ICalculatedField<string> _patternStringField;
        private readonly ICalculatedField<string> _predictionPriceFromStringField;
        private readonly IUserTimeStringWithOffsetProvider _userTimeStringWithOffsetProvider;
        /// <summary>
        /// Null means the pattern has no end time, and IdentifiedTimeString then stays null.
        /// </summary>
        private readonly DateTime? _utcPatternEndTime;
        private string _identifiedTimeString;

        public AutochartistViewModel(IAutochartist autochartist, IFactory<string, IImageViewModel> imageViewModelFactory,
            IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider,
            ICancellationTokenSourceFactory cancellationTokenSourceFactory,
            ICurrentCultureService currentCultureService)
        {
            _userTimeStringWithOffsetProvider = userTimeStringWithOffsetProvider;
            _currentCultureService = currentCultureService;
            Direction = autochartist.Direction;
            Quality = autochartist.Quality;
            _utcPatternEndTime = autochartist.UtcPatternEndTime;

            // Each field name matches the property that reads its Value, so renaming a property
            // means updating the string here too.
            _directionString = this.CreateCalculatedField("DirectionString", () => GetDirectionString(Direction));
            _lengthStringField = this.CreateCalculatedField("LengthString", () => GetLengthString(autochartist.Length));
            _predictionPriceFromStringField = this.CreateCalculatedField("PredictionPriceFromString", () => GetPredictionPriceFromString(autochartist.PredictionPriceFrom));
            _patternStringField = this.CreateCalculatedField("PatternString", () => GetPatternString(autochartist.Pattern));
            ImageViewModel = imageViewModelFactory.Create(autochartist.Url);

            _cancellationTokenSource = cancellationTokenSourceFactory.Create();
            _cancellationToken = _cancellationTokenSource.Token;

            // This is an async void call that is not awaited. The constructor returns before the
            // time string is set, and the setter later raises PropertyChanged.
            GetIdentifiedTimeString();

            _currentCultureService.CurrentCultureChangedEvent.AddListener(this);
        }

        /// <summary>
        /// Placeholder used by the length and prediction formatters, and subclasses can replace it.
        /// GetDirectionString returns its own literal dash and does not follow an override.
        /// </summary>
        protected virtual string EmptyValue => "-";

        public IImageViewModel ImageViewModel { get; }

        public string IdentifiedTimeString
        {
            get => _identifiedTimeString;
            private set
            {
                _identifiedTimeString = value;
                RaisePropertyChanged(nameof(IdentifiedTimeString));
            }
        }
        public string DirectionString => _directionString.Value;
        public int? Direction { get; }
        public int? Quality { get; }
        public string LengthString => _lengthStringField.Value;
        public string PredictionPriceFromString => _predictionPriceFromStringField.Value;
        public string PatternString => _patternStringField.Value;

        public Task Initialization => ImageViewModel.Initialization;

        /// <summary>
        /// Only the four calculated fields are refreshed here. IdentifiedTimeString uses a fixed
        /// pattern and is not recomputed.
        /// </summary>
        public virtual void OnCurrentCultureChanged()
        {
            _directionString.Refresh();
            _patternStringField.Refresh();
            _predictionPriceFromStringField.Refresh();
            _lengthStringField.Refresh();
        }

        private async void GetIdentifiedTimeString()
        {
            if (!_utcPatternEndTime.HasValue)
            {
                return;
            }

            // The token is checked after the await so that a view model disposed while waiting
            // does not set the property.
            await _userTimeStringWithOffsetProvider.ReadyAsync(_cancellationToken).HandleCancellation();

            if (_cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // The format pattern is fixed, so a culture change does not alter the day/month order.
            IdentifiedTimeString = _userTimeStringWithOffsetProvider.Get(_utcPatternEndTime.Value, "dd/MM/yyyy HH:mm");
        }

        private static string GetDirectionString(int? direction)
        {
            if (!direction.HasValue)
            {
                return "-";
            }

            // Zero counts as Up. For example, 0 and 3 give Up, and -1 gives Down.
            return direction >= 0 ? Mobile.LocalizedStrings.MobileStrings.Up : Mobile.LocalizedStrings.MobileStrings.Down;
        }

        /// <summary>
        /// The count is inserted into the localized candles template. For example, 12 yields that
        /// template with 12 in place of its placeholder, and null yields EmptyValue.
        /// </summary>
        private string GetLengthString(int? length) => length == null ?
            EmptyValue :
            string.Format(LocalizedStrings.MobileStrings._0__Candles, length);

        /// <summary>
        /// The n2 format uses the current culture. For example, 1234.5 becomes "1,234.50" under a
        /// culture with comma grouping.
        /// </summary>
        private string GetPredictionPriceFromString(double? predictionPriceFrom) => predictionPriceFrom == null ?
            EmptyValue :
            $"{predictionPriceFrom:n2}";

        private static string GetPatternString(string pattern) => pattern ?? LocalizedStrings.MobileStrings.NA;

        public virtual void Dispose()
        {
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);

            // ReSharper disable once ObjectLifecycleExpectSpecificSubtype
            // ReSharper disable once UseDisposeAsyncWhenAvailable
            ImageViewModel.Dispose();
            // The source is cancelled last, so a time lookup still waiting on the provider stops
            // setting IdentifiedTimeString.
            _cancellationTokenSource.CancelAndDispose();
        }
    }
}
