/*
 * Turns a vertical drag on the Y axis into a new price scale for the panel. Down saves the
 * finger's Y and the panel's current Y transformation. Every Move builds a fresh transformation
 * from that saved one, and Up or Cancel clears both. Because each Move starts from the saved
 * transformation rather than the latest one, the scale depends only on the total drag distance,
 * not on how many move events arrive.
 */
using System;
using Android.Views;
using Core.Tools.System;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Panels.Resizing;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart.Zoom
{
    /// <summary>
    /// Zooms a panel's price scale with a vertical drag on its Y axis: down fits more prices in, up fewer,
    /// around the price in the middle of the panel. The panel then leaves automatic rescaling.
    /// </summary>
    public class PanelZoomController : IDisposable
    {
        /// <summary>A drag over the whole panel height changes the scale by this factor.</summary>
        private const double ScalePerPanelHeight = 4;
        private readonly View _panel;
        private readonly YAxis _yAxis;
        private readonly IPanelViewModel _panelViewModel;
        private readonly SeparatorHighlight _separatorHighlight;
        /// <summary>
        /// NaN means no drag is in progress. It gates Move and makes EndZoom act only once.
        /// </summary>
        private float _startY = float.NaN;
        private IYTransformation _startTransformation;

        public PanelZoomController(View panel, View separator, Func<Argb> separatorColor, YAxis yAxis, IPanelViewModel panelViewModel)
        {
            _panel = panel;
            _yAxis = yAxis;
            _panelViewModel = panelViewModel;
            _separatorHighlight = new SeparatorHighlight(separator, separatorColor);
            _yAxis.Touch += OnTouch;
        }

        private void OnTouch(object sender, View.TouchEventArgs e)
        {
            var motion = e.Event;
            switch (motion?.ActionMasked)
            {
                case MotionEventActions.Down:
                    _startY = motion.GetY();
                    _startTransformation = _panelViewModel.PanelContext.YTransformation;
                    _separatorHighlight.Press();
                    break;
                // Moves before a Down, or while the panel has no height, are ignored. The height
                // check also guards the division below.
                case MotionEventActions.Move when !float.IsNaN(_startY) && _startTransformation != null && _panel.Height > 0:
                    // Example: dragging down by half the panel height gives 4^0.5 = 2, which
                    // doubles the price per pixel so that twice the price range fits. The same
                    // drag upward gives 0.5.
                    var factor = Math.Pow(ScalePerPanelHeight, (motion.GetY() - _startY) / _panel.Height);
                    var middle = _panel.Height / 2.0;
                    // The price at the panel's middle is read from the saved transformation, so it
                    // stays the same for the whole drag.
                    var middlePrice = _startTransformation.GetPriceByPixel(middle);
                    var pixelPrice = _startTransformation.PixelPrice * factor;
                    // Automatic rescaling is switched off on every move. Nothing here switches it
                    // back when the drag ends.
                    _panelViewModel.ScaleMode = ScaleMode.FreeMovement;
                    // The middle price plus half the panel height (in pixels) times the new price
                    // per pixel keeps the zoom centred on the middle price.
                    _panelViewModel.PanelContext.YTransformation = new YTransformation(middlePrice + middle * pixelPrice, pixelPrice);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    EndZoom();
                    break;
            }
        }

        private void EndZoom()
        {
            if (float.IsNaN(_startY))
            {
                return;
            }

            _startY = float.NaN;
            _startTransformation = null;
            _separatorHighlight.Release();
        }

        public void Dispose()
        {
            _yAxis.Touch -= OnTouch;
            EndZoom();
        }
    }
}
