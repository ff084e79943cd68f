/*
 * Shares gestures among owners passed as plain objects, in two separate modes. Two-finger gestures
 * use acquire, check and release methods. One-finger gestures use try-perform, exclusive capture,
 * conditional release and stop. Each mode has a query that is true when the gesture is free or
 * held by the given owner.
 */
namespace Mobile.ViewModels.Chart.Services
{
    public interface IGestureCoordinator
    {
        bool IsTwoFingerScrollOnDifferentControlsDetected { get; }

        bool TryAcquireExclusiveTwoFingerGestures(object owner);
        bool CanAcquireExclusiveTwoFingerGestures(object owner);
        bool IsFreeOrCapturedForTwoFingerGesturesBy(object owner);
        bool IsCapturedForTwoFingerGesturesBy(object owner);
        void ReleaseExclusiveForTwoFingerGestures(object owner);

        bool TryPerformOneFingerGesture(object owner);
        bool TryCaptureExclusively(object owner);
        void ReleaseExclusivelyIfNeeded(object owner);
        bool IsFreeOrCapturedForOneFingerGestureBy(object owner);
        void StopOneFingerGesture(object owner);
    }
}
