/*
 * Turns the raw touch events of an Android view into chart gestures: taps, long taps, touch down,
 * up and cancel, and one-finger scrolls. The base class subscribes to the view's Touch event in
 * its constructor and passes every event to the subclass's Handle until Release unsubscribes. Each
 * recognizer keeps only a little per-gesture state, such as where the finger went down, and clears
 * it when the gesture moves beyond the slop, ends or is cancelled. The factory builds a new
 * recognizer, and so a new subscription, on each call.
 */
using System;
using Android.Views;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    /// <summary>
    /// A gesture on a chart view, read from the view's touch events; Release stops listening. The view handles the
    /// touches while a recognizer listens.
    /// </summary>
    public abstract class TouchGestureRecognizerBase
    {
        /// <summary>How far a finger may move, in pixels, and still tap.</summary>
        protected const float TouchSlop = 10;

        private readonly View _view;

        protected TouchGestureRecognizerBase(IView view)
        {
            // The IView must really be an Android View; any other implementation makes this cast
            // throw.
            _view = (View)view;
            // From here on the view keeps this recognizer alive through the handler until Release
            // is called.
            _view.Touch += OnTouch;
        }

        protected View View => _view;

        public void Release() => _view.Touch -= OnTouch;

        protected abstract void Handle(MotionEvent e);

        /// <summary>
        /// GetX and GetY with no index read the first pointer, in pixels relative to the view.
        /// </summary>
        protected static PixelCoordinates At(MotionEvent e) => new PixelCoordinates(e.GetX(), e.GetY());

        private void OnTouch(object sender, View.TouchEventArgs args)
        {
            Handle(args.Event);
            // Consuming the event also consumes the Down. By Android's touch rules, a listener
            // that did not consume the Down would get none of the Move and Up events that follow
            // it.
            args.Handled = true;
        }
    }

    /// <summary>A tap: the finger goes down and up within the touch slop.</summary>
    public sealed class SingleTapGestureRecognizer : TouchGestureRecognizerBase, ISingleTapGestureRecognizer
    {
        private PixelCoordinates? _down;

        public SingleTapGestureRecognizer(IView view) : base(view)
        {
        }

        public event Action<PixelCoordinates> SingleTap;

        protected override void Handle(MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    // A later Up reports a tap only while this point is still set.
                    _down = At(e);
                    break;
                // Moving past the slop on either axis ends the tap. For example, down at (100,100)
                // then a move to (111,100) gives 11 > 10, so _down clears and the Up reports
                // nothing. Moves within the slop match no case and change nothing.
                case MotionEventActions.Move when _down is { } down && (Math.Abs(e.GetX() - down.X) > TouchSlop || Math.Abs(e.GetY() - down.Y) > TouchSlop):
                case MotionEventActions.Cancel:
                    _down = null;
                    break;
                // An Up with no recorded Down, for instance after a Cancel, is ignored. The tap is
                // reported where the finger lifted.
                case MotionEventActions.Up when _down != null:
                    _down = null;
                    SingleTap?.Invoke(At(e));
                    break;
            }
        }
    }

    /// <summary>A long tap: the finger stays down, within the touch slop, for the long-press time.</summary>
    public sealed class LongTapGestureRecognizer : TouchGestureRecognizerBase, ILongTapGestureRecognizer
    {
        /// <summary>
        /// The long-press delay, in milliseconds, passed to PostDelayed below.
        /// </summary>
        private const long LongPressMilliseconds = 500;
        private PixelCoordinates? _down;
        private long _downTime;

        public LongTapGestureRecognizer(IView view) : base(view)
        {
        }

        public event Action<PixelCoordinates> LongTap;

        protected override void Handle(MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    var down = At(e);
                    // DownTime is the same for every event of one press, so it tells this press
                    // apart from later ones.
                    var downTime = e.DownTime;
                    _down = down;
                    _downTime = downTime;
                    // The check runs on the view's thread 500 ms later. It fires only if this same
                    // press is still down and has not moved past the slop. A callback left over
                    // from an earlier press finds a different _downTime and does nothing.
                    View.PostDelayed(() =>
                    {
                        if (_down != null && _downTime == downTime)
                        {
                            // Clearing _down first means the Up that follows a long tap finds
                            // nothing to do.
                            _down = null;
                            LongTap?.Invoke(down);
                        }
                    }, LongPressMilliseconds);
                    break;
                case MotionEventActions.Move when _down is { } start && (Math.Abs(e.GetX() - start.X) > TouchSlop || Math.Abs(e.GetY() - start.Y) > TouchSlop):
                // Lifting or cancelling before the delay runs out clears _down, so the posted
                // check does not fire.
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    _down = null;
                    break;
            }
        }
    }

    /// <summary>The finger going down, up, or the touch being cancelled.</summary>
    public sealed class TouchGestureRecognizer : TouchGestureRecognizerBase, ITouchGestureRecognizer
    {
        public TouchGestureRecognizer(IView view) : base(view)
        {
        }

        public event Action<PixelCoordinates> TouchDown;
        public event Action<PixelCoordinates> TouchUp;
        public event Action<PixelCoordinates> TouchCancelled;

        protected override void Handle(MotionEvent e)
        {
            // Moves and any other actions are ignored; each event reports its own position.
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    TouchDown?.Invoke(At(e));
                    break;
                case MotionEventActions.Up:
                    TouchUp?.Invoke(At(e));
                    break;
                case MotionEventActions.Cancel:
                    TouchCancelled?.Invoke(At(e));
                    break;
            }
        }
    }

    /// <summary>One finger moving: its position and the move since the last one; a second finger is reported.</summary>
    public sealed class SinglePointerScrollGestureRecognizer : TouchGestureRecognizerBase, ISinglePointerScrollGestureRecognizer
    {
        private PixelCoordinates? _last;

        public SinglePointerScrollGestureRecognizer(IView view) : base(view)
        {
        }

        public event Action<PixelCoordinates, PixelDelta> Scroll;
        public event Action ExtraPointerDetected;

        protected override void Handle(MotionEvent e)
        {
            // Every event that carries a second finger clears the last position. The later
            // one-finger Moves then find _last null, so scrolling stays stopped until a new Down.
            if (e.PointerCount > 1)
            {
                _last = null;
                ExtraPointerDetected?.Invoke();
                return;
            }

            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    _last = At(e);
                    break;
                case MotionEventActions.Move when _last is { } last:
                    var at = At(e);
                    _last = at;
                    // The delta is the position now minus the last one, for example (90,60) −
                    // (100,50) = (−10,10).
                    Scroll?.Invoke(at, new PixelDelta(at.X - last.X, at.Y - last.Y));
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    _last = null;
                    break;
            }
        }
    }

    /// <summary>Makes the chart's gesture recognizers for a view.</summary>
    public sealed class ChartGestureRecognizerFactory : ISingleTapGestureRecognizerFactory, ILongTapGestureRecognizerFactory,
        ITouchGestureRecognizerFactory, ISinglePointerScrollGestureRecognizerFactory
    {
        /// <summary>
        /// Every Create subscribes a new recognizer to the view, and the caller must Release it to
        /// stop listening.
        /// </summary>
        ISingleTapGestureRecognizer ISingleTapGestureRecognizerFactory.Create(IView view) => new SingleTapGestureRecognizer(view);

        ILongTapGestureRecognizer ILongTapGestureRecognizerFactory.Create(IView view) => new LongTapGestureRecognizer(view);

        ITouchGestureRecognizer ITouchGestureRecognizerFactory.Create(IView view) => new TouchGestureRecognizer(view);

        ISinglePointerScrollGestureRecognizer ISinglePointerScrollGestureRecognizerFactory.Create(IView view) => new SinglePointerScrollGestureRecognizer(view);

        /// <summary>The view's touch events already come at most once a frame.</summary>
        public ISinglePointerScrollGestureRecognizer CreateWithThrottling(IView view) => new SinglePointerScrollGestureRecognizer(view);
    }
}
