/*
 * Turns single-finger drags on a panel's grid area into chart panning. Horizontal movement shifts
 * the chart position through the current zoom parameters, and vertical movement shifts the panel's
 * Y transformation. Both are measured from the point where the drag started, not from one event to
 * the next. Every touch also reaches a GestureDetector driven by a ScrollListener. Pointer
 * changes, up and cancel events end the drag and release any edge over-scroll. A static counter
 * shared by all instances tracks drags in progress, and Dispose unhooks the touch handler.
 */
using System;
using Android.Views;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Performance;
using Mobile.Domain.TestInstrumentation;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Chart.Panels;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.Droid.miriNex.Views.Chart.Scroll
{
    public class ScrollController : MemoryTrackingObject, IDisposable
    {
        /// <summary>
        /// Incremented by StartDrag and decremented by EndDrag only when a drag was in progress.
        /// </summary>
        public static int ActiveScrollerCount = 0;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ScrollController));

        private readonly IChartContext _chartContext;
        private readonly ChartEdgeEffect _edgeEffect;
        private readonly GestureDetector _gestureDetector;
        private readonly IGridArea _gridArea;
        private readonly IPanelContext _panelContext;
        private readonly IPanelViewModel _panelViewModel;
        private readonly IGestureCoordinator _gestureCoordinator;
        private readonly ScrollListener _scrollListener;
        private readonly ScrollState _scrollState;
        private readonly IViewPort _viewPort;

        /// <summary>
        /// Drag anchor: moves are applied as the total offset from these values, so rounding does
        /// not build up over many events.
        /// </summary>
        private float _initialX;
        private ChartXCoordinate _initialXCoordinate;

        private float _initialY;
        private IYTransformation _initialYTransformation;

        private bool _isDragging;

        public ScrollController(IGridArea gridArea, IPanelViewModel panelViewModel, IChoreographer choreographer, IGestureCoordinator gestureCoordinator = null)
        {
            _gridArea = gridArea;
            _panelViewModel = panelViewModel;
            _gestureCoordinator = gestureCoordinator;
            _gridArea.Touch += OnTouch;
            _edgeEffect = _gridArea.EdgeEffect;
            _panelContext = _panelViewModel.PanelContext;
            _chartContext = _panelContext.ChartContext;
            _viewPort = _chartContext.ViewPort;
            _scrollState = _chartContext.ScrollState;
            _scrollListener = new ScrollListener(_gridArea, panelViewModel, choreographer);
            _gestureDetector = new GestureDetector(_gridArea.Context, _scrollListener);
            // Reassigned at every drag start.
            _initialYTransformation = _panelContext.YTransformation;
        }

        private void OnTouch(object sender, View.TouchEventArgs e)
        {
            using (SystemTrace.Measure())
            {
                // When the chart mode forbids interaction, neither the gesture detector nor the
                // drag logic sees the event.
                if (!_chartContext.Mode.Value.IsInteractionAllowed())
                {
                    return;
                }
            
                _gestureDetector.OnTouchEvent(e.Event);
            
                if (e.Event != null)
                {
                    switch (e.Event.Action)
                    {
                        case MotionEventActions.Down:
                        case MotionEventActions.Up:
                        case MotionEventActions.Cancel:
                        case MotionEventActions.PointerDown:
                        case MotionEventActions.PointerUp:
                        case MotionEventActions.Pointer2Down:
                        case MotionEventActions.Pointer2Up:
                        case MotionEventActions.Pointer3Down:
                        case MotionEventActions.Pointer3Up:
                            // Adding or lifting a finger ends the current drag, and the next
                            // single-pointer Move starts a new one with a fresh anchor.
                            EndDrag();
                            _edgeEffect.ReleaseOverScroll();
                            break;
                        case MotionEventActions.Move:
                            // Moves with more than one pointer are ignored here.
                            if (e.Event.PointerCount == 1)
                            {
                                if (_gestureCoordinator?.IsTwoFingerScrollOnDifferentControlsDetected ?? false)
                                {
                                    EndDrag();
                                    _edgeEffect.ReleaseOverScroll();
            
                                    return;
                                }
            
                                var rawX = e.Event.RawX;
                                var rawY = e.Event.RawY;
            
                                if (double.IsNaN(rawX) || double.IsNaN(rawY))
                                {
                                    return;
                                }
            
                                if (!_isDragging)
                                {
                                    // The first Move only records the anchor; the chart moves from
                                    // the second Move on.
                                    StartDrag(e);
                                }
                                else
                                {
                                    ProcessMoveByX(rawX);
                                    ProcessMoveByY(rawY);
            
                                    // Any actual drag move switches the panel to free movement
                                    // scaling.
                                    _panelViewModel.ScaleMode = ScaleMode.FreeMovement;
                                }
                            }
            
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The new position is the anchor coordinate moved by the total pixel offset, for example
        /// 30 pixels right of the starting touch point. After ChangePosition applies its default
        /// coercion, the pixel distance between the requested position and the viewport's resulting
        /// coordinate is computed. A positive value is shown as over-scroll.
        /// </summary>
        private void ProcessMoveByX(float eventRawX)
        {
            var diffX = eventRawX - _initialX;
            var zoomParameters = _chartContext.ZoomParameters;
            var position = _initialXCoordinate.MoveByPixels(diffX, zoomParameters);

            _panelViewModel.ChangePosition(position, CoercionMode.Default);

            var viewPortXCoordinate = _viewPort.XCoordinate;
            var distanceTillEdge = position.GetPixelDistance(viewPortXCoordinate, zoomParameters);

            if (distanceTillEdge > 0)
            {
                // A positive offset, dragging right, shows the effect on the left edge; otherwise
                // it shows on the right.
                var side = diffX > 0 ? OverScrollSide.Left : OverScrollSide.Right;
                _edgeEffect.SetOverScroll(distanceTillEdge, side);
            }
        }

        private void ProcessMoveByY(float eventRawY)
        {
            var diffY = eventRawY - _initialY;
            // The cast requires MoveByPixels to return a YTransformation instance.
            var yTransformation = (YTransformation) _initialYTransformation.MoveByPixels(diffY);

            _panelContext.YTransformation = yTransformation;
        }

        private void EndDrag()
        {
            // Repeated up or cancel events therefore do not decrement the counter more than once.
            if (!_isDragging)
            {
                return;
            }

            ActiveScrollerCount = ActiveScrollerCount - 1;
            _isDragging = false;
            // Clearing this marks that no panel is being drag-scrolled.
            _scrollState.ScrollingPanelContext = null;
        }

        private void StartDrag(View.TouchEventArgs e)
        {
            ActiveScrollerCount = ActiveScrollerCount + 1;
            _isDragging = true;

            if (e.Event != null)
            {
                _initialX = e.Event.RawX;
                _initialY = e.Event.RawY;

                // A NaN coordinate aborts the start, and the next Move tries again.
                if (double.IsNaN(_initialX) || double.IsNaN(_initialY))
                {
                    _isDragging = false;
                    return;
                }
            }

            _initialXCoordinate = _viewPort.XCoordinate;
            _initialYTransformation = _panelContext.YTransformation;
            // Marks this panel as the one being drag-scrolled, in state shared through the chart
            // context.
            _scrollState.ScrollingPanelContext = _panelContext;
        }

        /// <summary>
        /// Unhooks the touch handler first, then disposes the listener and the detector.
        /// </summary>
        public void Dispose()
        {
            _gridArea.Touch -= OnTouch;
            _scrollListener.Dispose();
            _gestureDetector.Dispose();
        }
    }
}
