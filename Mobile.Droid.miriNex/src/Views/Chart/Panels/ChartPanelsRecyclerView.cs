/*
 * Routes touches on a vertical list of chart panels through a private scrolling-state machine, and
 * uses a shared gesture coordinator to decide which control may run a one-finger or a two-finger
 * gesture. DispatchTouchEvent sorts events by pointer count. Single-pointer events choose between
 * dragging the Y axis and dragging a panel. Two-pointer events go to TryToResolveScrollPinch,
 * which collects scroll and pinch samples until it either takes the exclusive two-finger scroll or
 * gives it up. OnInterceptTouchEvent reads the same state, and the ScrlState setter and Dispose
 * return claims held with the coordinator.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Chart.Scroll;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.TestTools.UiTweakTools;
using Mobile.ViewModels.Chart.Services;
using System.Linq;
using Application = Core.Tools.Application;
using SysConvert = System.Convert;

namespace Mobile.Droid.miriNex.Views.Chart.Panels
{
    [Register("mirinex.ChartPanelsRecyclerView")]
    public sealed class ChartPanelsRecyclerView : DecoratedRecyclerViewBase
    {
        #region Fields

        /// <summary>
        /// Read and written through ScrlState, except in the constructor, so that leaving
        /// two-finger scrolling always releases the coordinator's exclusive claim.
        /// </summary>
        private ScrollingState _scrollingState;

        private readonly IGestureCoordinator _gestureCoordinator;

        /// <summary>
        /// Holds the recent two-finger samples while the gesture is still undecided: true for a
        /// scroll sample, false for a pinch sample.
        /// </summary>
        private readonly System.Collections.Generic.List<bool> _scrollEvents = [];

        /// <summary>
        /// Also the limit for pinch samples: a third false entry hands the gesture to another
        /// control.
        /// </summary>
        private const int ScrollingCellsCountToStartForcedScroll = 2;

        #endregion


        #region Properties & Events

        /// <summary>
        /// Read once in the constructor, and 0 when Resources is null.
        /// </summary>
        public float YAxisWidth { get; }

        private ScrollingState ScrlState
        {
            get => _scrollingState;
            set
            {
                // Only the step out of ScrollingWithTwoFingers releases the exclusive claim, so
                // assigning ScrollingWithTwoFingers again keeps it.
                if (_scrollingState == ScrollingState.ScrollingWithTwoFingers && value != ScrollingState.ScrollingWithTwoFingers)
                    _gestureCoordinator.ReleaseExclusiveForTwoFingerGestures(this);

                _scrollingState = value;
            }
        }

        #endregion


        #region Construction

        public ChartPanelsRecyclerView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
            _scrollingState = ScrollingState.None;

            var adapter = new DecoratedRecyclerViewAdapter(context, Resource.Layout.mvx_recycler_view_item_chartpanel, headerCount: 0, decoratedRecyclerView: this)
            {
                ItemTemplateSelector = new MvxDefaultTemplateSelector(Resource.Layout.mvx_recycler_view_item_indicatorpanel),
            };
            // The header creator is registered even though the adapter is built with headerCount
            // 0.
            adapter.SetHeaderViewHolderCreator((v, c) => new MainPanelViewHolder(v, c));
            adapter.SetViewHolderCreator((v, c) => new IndicatorPanelViewHolder(v, c));
            
            Adapter = adapter;

            YAxisWidth = ApplicationContext.Instance.Resources?.GetDimension(Resource.Dimension.YAxis_Width_General) ?? 0;

            _gestureCoordinator = Application.Resolver.Instance.Resolve<IGestureCoordinator>();
        }

        #endregion


        #region Methods

        /// <summary>
        /// Both helpers return false once a two-finger outcome is settled, so settled gestures stop
        /// adding samples.
        /// </summary>
        private bool IsPinching(MotionEvent? ev)
        {
            return ScrlState != ScrollingState.ScrollingWithTwoFingers
                && ScrlState != ScrollingState.OtherControlHasTwoFingersGesture
                && ChartGestureUtils.IsPinching(ev);
        }

        private bool IsScrolling(MotionEvent? ev)
        {
            return ScrlState != ScrollingState.ScrollingWithTwoFingers
                && ScrlState != ScrollingState.OtherControlHasTwoFingersGesture
                && ChartGestureUtils.IsScrolling(ev);
        }

        /// <summary>
        /// True only for a Down action in the strip of width YAxisWidth at the right edge of rect:
        /// with Right 1080 and width 120, X must be at least 960.
        /// </summary>
        public bool IsScrollingYAxis(MotionEvent? ev, Rect rect)
        {
            return ev?.Action == MotionEventActions.Down && ev.GetX() >= rect.Right - YAxisWidth;
        }

        /// <summary>
        /// The first two-pointer event only clears the samples and enters TwoFingersUnknown. Later
        /// events are judged in order: a scroll sample, then enough active scrollers, then the
        /// pinch limit, then a vote.
        /// </summary>
        public void TryToResolveScrollPinch(MotionEvent? ev)
        {
            if (ScrlState == ScrollingState.ScrollingWithTwoFingers || ScrlState == ScrollingState.OtherControlHasTwoFingersGesture)
                return;

            if (ScrlState != ScrollingState.TwoFingersUnknown)
            {
                _scrollEvents.Clear();
                ScrlState = ScrollingState.TwoFingersUnknown;
                return;
            }

            if (IsScrolling(ev))
            {
                // The sample is added, then cleared right after, because trying to start already
                // settles the state either way.
                _scrollEvents.Add(true);
                TryToStartScrollingWithTwoFingers();
                _scrollEvents.Clear();
            }

            // Once at least two scrollers are active, the gesture becomes a two-finger scroll
            // without waiting for samples.
            if (ScrollController.ActiveScrollerCount >= ScrollingCellsCountToStartForcedScroll)
            {
                TryToStartScrollingWithTwoFingers();
                _scrollEvents.Clear();
                return;
            }

            if (IsPinching(ev))
            {
                _scrollEvents.Add(false);

                if (_scrollEvents.Count > ScrollingCellsCountToStartForcedScroll)
                {
                    ScrlState = ScrollingState.OtherControlHasTwoFingersGesture;
                    _scrollEvents.Clear();
                    return;
                }
            }

            // Vote over a full batch: with EventsInARowToStartScrolling at 4, 4 / 2 = 2, so at
            // least 3 true entries are needed to scroll.
            if (_scrollEvents.Count >= UiTweakToolsViewModel.EventsInARowToStartScrolling)
            {
                var scrollEventsCount = _scrollEvents.Count(se => se);
                if (scrollEventsCount > SysConvert.ToInt32(UiTweakToolsViewModel.EventsInARowToStartScrolling) / 2)
                {
                    TryToStartScrollingWithTwoFingers();
                }
                else
                {
                    ScrlState = ScrollingState.OtherControlHasTwoFingersGesture;
                }

                _scrollEvents.Clear();
            }
        }

        public override bool DispatchTouchEvent(MotionEvent? ev)
        {
            if (ev is not null)
            {
                // Each single-pointer event drops any exclusive two-finger claim this view holds.
                if (ev.PointerCount == 1)
                {
                    _gestureCoordinator.ReleaseExclusiveForTwoFingerGestures(this);

                    var rect = new Rect();
                    GetHitRect(rect);

                    switch (ev.Action)
                    {
                        case MotionEventActions.Down:
                        case MotionEventActions.Move:
                            // The choice between the Y axis and a panel is made once per gesture,
                            // while the state is None.
                            if (ScrlState is ScrollingState.None)
                            {
                                if (ScrlState != ScrollingState.ScrollingYAxis && IsScrollingYAxis(ev, rect)
                                    && _gestureCoordinator.TryPerformOneFingerGesture(this))
                                {
                                    ScrlState = ScrollingState.ScrollingYAxis;
                                }
                                else
                                {
                                    ScrlState = ScrollingState.ScrollingPanelWithOneFinger;
                                }
                            }

                            // Even a one-finger gesture becomes a two-finger scroll if the
                            // coordinator refuses it and has seen two-finger scrolling across
                            // different controls.
                            if (ScrlState != ScrollingState.ScrollingWithTwoFingers
                                && !_gestureCoordinator.TryPerformOneFingerGesture(this)
                                && _gestureCoordinator.IsTwoFingerScrollOnDifferentControlsDetected)
                            {
                                ScrlState = ScrollingState.ScrollingWithTwoFingers;
                            }
                            break;
                        // Any action other than Down or Move ends the gesture and resets the
                        // state, claims and samples.
                        default:
                            ScrlState = ScrollingState.None;
                            _gestureCoordinator.StopOneFingerGesture(this);
                            _scrollEvents.Clear();
                            return base.DispatchTouchEvent(ev);
                    }
                    
                }
                else if (ev.PointerCount == 2)
                {
                    _gestureCoordinator.StopOneFingerGesture(this);
                    TryToResolveScrollPinch(ev);
                }
            }

            // Reporting the event as handled while the state is TwoFingersUnknown keeps the
            // following events coming to this view while the gesture is undecided.
            return base.DispatchTouchEvent(ev) || ScrlState == ScrollingState.TwoFingersUnknown;
        }

        /// <summary>
        /// Stops any one-finger gesture first. If the exclusive claim is refused, the state records
        /// that another control owns the two-finger gesture.
        /// </summary>
        private void TryToStartScrollingWithTwoFingers()
        {
            _gestureCoordinator.StopOneFingerGesture(this);
            
            if (_gestureCoordinator.TryAcquireExclusiveTwoFingerGestures(this))
            {
                ScrlState = ScrollingState.ScrollingWithTwoFingers;
            }
            else
            {
                ScrlState = ScrollingState.OtherControlHasTwoFingersGesture;
            }
        }

        /// <summary>
        /// Intercepts only while dragging the Y axis or scrolling with two fingers. Otherwise it
        /// feeds down-type actions into this view's own OnTouchEvent and returns false, so children
        /// still get the events.
        /// </summary>
        public override bool OnInterceptTouchEvent(MotionEvent? ev)
        {
            var rect = new Rect();
            GetHitRect(rect);

            if (ev is null)
                return false;

            if (ScrlState is ScrollingState.ScrollingYAxis)
                return base.OnInterceptTouchEvent(ev);

            // The && binds tighter than ||, so cross-control detection alone is enough to
            // intercept.
            if (ScrlState is ScrollingState.ScrollingWithTwoFingers)
                return base.OnInterceptTouchEvent(ev) && _gestureCoordinator.CanAcquireExclusiveTwoFingerGestures(this) || _gestureCoordinator.IsTwoFingerScrollOnDifferentControlsDetected;

            if (ev.Action == MotionEventActions.Down || ev.Action == MotionEventActions.PointerDown || (int)ev.Action == 261)
                OnTouchEvent(ev);

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Gives back any one-finger or two-finger claim before the view is released, so
                // the coordinator does not keep pointing at it.
                _gestureCoordinator.StopOneFingerGesture(this);
                _gestureCoordinator.ReleaseExclusiveForTwoFingerGestures(this);
            }

            base.Dispose(disposing);
        }

        #endregion


        #region Sub Types

        private enum ScrollingState
        {
            None,
            ScrollingYAxis,
            TwoFingersUnknown,
            ScrollingPanelWithOneFinger,
            OtherControlHasTwoFingersGesture,
            ScrollingWithTwoFingers
        }

        #endregion
    }
}
