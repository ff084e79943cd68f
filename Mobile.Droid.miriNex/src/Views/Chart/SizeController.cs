/*
 * Copies a view's pixel size into a shared SizeProvider and announces what changed as horizontal,
 * vertical or both, or announces nothing if neither dimension changed. It syncs once on
 * construction and then on every SizeChanged of the view until disposed.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class SizeController : IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SizeController));

        private readonly SizeProvider _sizeProvider;
        private readonly IViewWithSize _view;

        public SizeController(IViewWithSize view, ISizeProvider sizeProvider)
        {
            _view = view;
            _view.SizeChanged += OnSizeChanged;
            // Requires the concrete SizeProvider type, because SetWidthAndHeight and
            // RaiseSizeChanged are called on it; any other ISizeProvider makes this cast throw.
            _sizeProvider = (SizeProvider) sizeProvider;

            OnSizeChanged();
        }

        private void OnSizeChanged()
        {
            var width = _view.Width;
            var height = _view.Height;

            if (double.IsNaN(width) || double.IsNaN(height))
            {
                _logger.Error("_view width or height is NaN");

                return;
            }

            var oldWidth = _sizeProvider.WidthInPixels;
            var oldHeight = _sizeProvider.HeightInPixels;
            // The new size is stored before the event is raised, so handlers read the updated
            // values.
            _sizeProvider.SetWidthAndHeight(width, height);

            var isWidthChanged = Math.Abs(oldWidth - width) > 0.0001;
            var isHeightChanged = Math.Abs(oldHeight - height) > 0.0001;

            // For example, turning 1080x1920 into 1920x1080 raises HorizontalAndVertical, and
            // changing only the height raises Vertical.
            if (isWidthChanged & isHeightChanged)
            {
                _sizeProvider.RaiseSizeChanged(SizeChangeType.HorizontalAndVertical);
            }
            else if (isWidthChanged)
            {
                _sizeProvider.RaiseSizeChanged(SizeChangeType.Horizontal);
            }
            else if (isHeightChanged)
            {
                _sizeProvider.RaiseSizeChanged(SizeChangeType.Vertical);
            }
        }

        public void Dispose()
        {
            _view.SizeChanged -= OnSizeChanged;
        }
    }
}
