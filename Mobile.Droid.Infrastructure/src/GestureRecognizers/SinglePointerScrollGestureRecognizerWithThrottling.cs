/*
 * Forwards the Scroll and ExtraPointerDetected events of an inner recognizer. An event is dropped
 * if it arrives within 25 ms of the last forwarded event of the same kind. Each kind keeps its own
 * timestamp, so scrolls never throttle extra-pointer events and the reverse is also true. Release
 * detaches from the inner recognizer.
 */
using System;
using Core.Tools.Extensions;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.Domain.Geometry;
using Mobile.Domain.Time;

namespace Mobile.Droid.Infrastructure.GestureRecognizers
{
    public class SinglePointerScrollGestureRecognizerWithThrottling : ISinglePointerScrollGestureRecognizer
    {
        public const int ThrottlingMilliseconds = 25;
        private readonly ILocalTimeService _localTimeService;
        private readonly ISinglePointerScrollGestureRecognizer _singlePointerScrollGestureRecognizer;

        /// <summary>
        /// Starting at DateTime.MinValue lets the first event of each kind pass the throttle check.
        /// </summary>
        private DateTime _lastExtraPointerDetectedDateTime = DateTime.MinValue;
        private DateTime _lastScrollingDateTime = DateTime.MinValue;

        public SinglePointerScrollGestureRecognizerWithThrottling(
            ISinglePointerScrollGestureRecognizer singlePointerScrollGestureRecognizer,
            ILocalTimeService localTimeService)
        {
            _singlePointerScrollGestureRecognizer = singlePointerScrollGestureRecognizer;
            _localTimeService = localTimeService;
            _singlePointerScrollGestureRecognizer.Scroll += OnScroll;
            _singlePointerScrollGestureRecognizer.ExtraPointerDetected += OnExtraPointerDetected;
        }

        public event Action<PixelCoordinates, PixelDelta>? Scroll;
        public event Action? ExtraPointerDetected;

        public void Release()
        {
            _singlePointerScrollGestureRecognizer.Scroll -= OnScroll;
            _singlePointerScrollGestureRecognizer.ExtraPointerDetected -= OnExtraPointerDetected;
        }

        private void OnScroll(PixelCoordinates coordinates, PixelDelta delta)
        {
            // Example: if the last forwarded scroll was at 10.000 s, a scroll at 10.020 s is
            // dropped, and one at 10.025 s is forwarded. Dropped events do not move the timestamp.
            if (_lastScrollingDateTime.AddMilliseconds(ThrottlingMilliseconds) > _localTimeService.LocalNow)
                return;

            Scroll?.Raise(coordinates, delta);
            // The timestamp is read after the handlers run, so slow handlers push the next window
            // later.
            _lastScrollingDateTime = _localTimeService.LocalNow;
        }

        private void OnExtraPointerDetected()
        {
            if (_lastExtraPointerDetectedDateTime.AddMilliseconds(ThrottlingMilliseconds)
                > _localTimeService.LocalNow)
                return;

            ExtraPointerDetected?.Raise();
            _lastExtraPointerDetectedDateTime = _localTimeService.LocalNow;
        }
    }
}
