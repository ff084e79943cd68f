/*
 * Adds an opacity percentage to line drawings, stored as the alpha of the JSON color. The
 * constructor derives the percentage from the stored alpha. The setter range-checks the value,
 * converts it to alpha, writes the color back with its RGB unchanged and raises SettingsChanged.
 * Each subclass supplies its own maximum, such as MaxFillablesOpacityPercent.
 */
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings
{
    public abstract class MainThreadDrawingWithOpacity<TJson, TParametersJson> : MainThreadDrawingWithLinesBase<TJson, TParametersJson>, IMainThreadDrawingWithOpacity
        where TJson : DrawingBaseJson<TParametersJson>
        where TParametersJson : CommonLineDrawingParametersJson
    {
        /// <summary>
        /// A single static logger shared by all instances.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MainThreadDrawingWithOpacity");

        private int _opacityPercent;

        protected MainThreadDrawingWithOpacity(TJson drawingJson, string originalDrawingId, int maxOpacity)
            : base(drawingJson, originalDrawingId)
        {
            MaxOpacity = maxOpacity;
            // Integer math: alpha 153 gives 15300 / 255 = 60 percent. With no color stored the
            // percentage is 0.
            _opacityPercent = Parameters.Color?.A * 100 / 255 ?? 0;
        }

        public int OpacityPercent
        {
            // Reports 0 while no color is stored, whatever the cached field holds.
            get => Parameters.Color == null ? 0 : _opacityPercent;
            set
            {
                if (_opacityPercent == value)
                {
                    return;
                }

                // An out-of-range value, below or above, is logged with a stack trace and replaced
                // by MaxOpacity.
                if (value < MinOpacity || value > MaxOpacity)
                {
                    _logger.Info($"{nameof(MinOpacity)}: {MinOpacity}, {nameof(MaxOpacity)}: {MaxOpacity}, {nameof(value)}: {value}");
                    _logger.Info(System.Environment.StackTrace);
                    _logger.DevError("Opacity is out of range");
                    value = MaxOpacity;
                }

                // For example, 60 gives alpha 153, and 50 gives 12750 / 100 = 127. Converting 127
                // back would give 49, so the cached field is what lets the getter return the 50
                // that was set.
                var opacityValue = value * 255 / 100;

                // When the alpha already matches, neither the cache nor the event is updated. A
                // cached 49 (loaded from alpha 127) set to 50 stays 49.
                if (Parameters.Color?.A == opacityValue)
                {
                    return;
                }

                _opacityPercent = value;
                // Argb reports alpha 255, so WithAlpha replaces only the alpha and keeps the RGB.
                Parameters.Color = Argb.WithAlpha((byte)opacityValue);

                RaiseSettingsChanged();
            }
        }

        public int MinOpacity => 0;
        public int MaxOpacity { get; }
    }
}
