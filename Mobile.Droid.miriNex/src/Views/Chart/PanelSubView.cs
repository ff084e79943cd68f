/*
 * Base for chart panel layers that redraw whenever their panel view model asks for it or a fling
 * ends. Drawing is skipped during a fling unless the subclass opts in, when there is no view
 * model, or when the subclass disallows it. Otherwise the canvas is handed to DrawOnCanvas.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Core.Binding.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Performance;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public abstract class PanelSubView : ViewWithLogs
    {
        #region Fields

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PanelSubView));

        private IPanelViewModel _panelViewModel;

        #endregion

        #region Constructors

        protected PanelSubView(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// False when no view model is set.
        /// </summary>
        protected bool IsInFlingMode => PanelViewModel?.ChartContext.FlingEffect.IsInProgress ?? false;

        [SetToNullAfterBinding]
        public IPanelViewModel PanelViewModel
        {
            get => _panelViewModel;
            // Handlers are moved from the old view model to the new one, so a replaced or nulled
            // view model no longer triggers redraws of this view.
            set
            {
                if (_panelViewModel != null)
                {
                    _panelViewModel.RedrawRequired -= Invalidate;
                    _panelViewModel.ChartContext.FlingEffect.FlingFinished -= Invalidate;
                }

                _panelViewModel = value;

                if (_panelViewModel != null)
                {
                    _panelViewModel.RedrawRequired += Invalidate;
                    // A frame skipped during a fling is drawn once the fling finishes.
                    _panelViewModel.ChartContext.FlingEffect.FlingFinished += Invalidate;
                }
            }
        }

        protected abstract bool DrawInFlingMode { get; }

        protected abstract bool IsDrawAllowed { get; }

        #endregion

        #region Methods

        public override void Invalidate()
        {
            // Each invalidation request is wrapped in a trace measurement.
            using (SystemTrace.Measure())
            {
                base.Invalidate();
            }
        }

        protected sealed override void OnDraw(Canvas canvas)
        {
            // The null check sits after the fling check, but IsInFlingMode itself returns false
            // for a null view model, so the order is harmless.
            if (IsInFlingMode && !DrawInFlingMode || PanelViewModel == null || !IsDrawAllowed)
            {
                return;
            }

            base.OnDraw(canvas);

            if (canvas == null)
            {
                _logger.Error("Canvas is null");
                return;
            }

            DrawOnCanvas(canvas);
        }

        protected abstract void DrawOnCanvas(Canvas canvas);

        #endregion
    }
}
