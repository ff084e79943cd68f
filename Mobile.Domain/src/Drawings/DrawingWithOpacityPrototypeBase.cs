/*
 * Base for line drawings that also carry an opacity percentage, raising the settings-changed
 * notification when the value actually changes. The accepted range is exposed as a fixed minimum
 * of 0 and a maximum given at construction. The setter stores values as given, with no check
 * against that range.
 */
using Core.Tools.System;

namespace Mobile.Domain.Drawings
{
    public abstract class DrawingWithOpacityPrototypeBase : MainThreadDrawingWithLinesPrototypeBase
    {
        private int _opacityPercent;

        protected DrawingWithOpacityPrototypeBase(string symbolName,
                                                  string instanceId,
                                                  Magnet.MagnetType magnetType,
                                                  Argb defaultArgb,
                                                  int opacity,
                                                  int lineWidth,
                                                  int lineDash,
                                                  int maxOpacity)
            : base(symbolName, instanceId, magnetType, defaultArgb, lineWidth, lineDash)
        {
            // MaxOpacity is assigned before OpacityPercent so it already holds its value if the
            // settings-changed notification raised by that assignment leads anything to read it.
            MaxOpacity = maxOpacity;
            // The backing field starts at 0, so any nonzero initial opacity raises the
            // settings-changed notification during construction, while 0 raises nothing.
            OpacityPercent = opacity;
        }


        public int OpacityPercent
        {
            get { return _opacityPercent; }
            set
            {
                // Reassigning the current value returns early, so the notification fires only on a
                // real change.
                if (_opacityPercent == value)
                    return;
                _opacityPercent = value;
                RaiseSettingsChanged();
            }
        }

        public int MinOpacity
        {
            get { return 0; }
        }

        public int MaxOpacity { get; }
    }
}
