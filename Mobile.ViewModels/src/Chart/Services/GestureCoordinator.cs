/*
 * Holds three owner slots, compared by reference identity. The exclusive capture gates both
 * TryPerformOneFingerGesture and TryCaptureExclusively, while the two-finger slot is independent
 * of it. Each release or stop method clears its slot only when the caller is the one holding it,
 * so a call from any other control does nothing.
 */
namespace Mobile.ViewModels.Chart.Services
{
    /// <summary>
    /// Tracks which control owns the current two-finger gesture, the current one-finger gesture and
    /// an exclusive capture. An owner keeps what it holds until it releases or stops it.
    /// </summary>
    public sealed class GestureCoordinator : IGestureCoordinator
    {
        private object _exclusiveOwner;
        private object _oneFingerOwner;
        private object _twoFingerOwner;

        /// <summary>
        /// Set when a second control asked for two-finger gestures while another held them; cleared
        /// when the holder releases them.
        /// </summary>
        public bool IsTwoFingerScrollOnDifferentControlsDetected { get; private set; }

        public bool TryAcquireExclusiveTwoFingerGestures(object owner)
        {
            // The flag stays true after this failure until the holder releases, even if the
            // refused control gives up.
            if (!CanAcquireExclusiveTwoFingerGestures(owner))
            {
                IsTwoFingerScrollOnDifferentControlsDetected = true;
                return false;
            }

            // A repeated acquire by the holder succeeds and keeps the slot, but it does not reset
            // the flag.
            _twoFingerOwner = owner;
            return true;
        }

        public bool CanAcquireExclusiveTwoFingerGestures(object owner) => IsFreeOrCapturedForTwoFingerGesturesBy(owner);

        public bool IsFreeOrCapturedForTwoFingerGesturesBy(object owner) => _twoFingerOwner == null || ReferenceEquals(_twoFingerOwner, owner);

        public bool IsCapturedForTwoFingerGesturesBy(object owner) => _twoFingerOwner != null && ReferenceEquals(_twoFingerOwner, owner);

        public void ReleaseExclusiveForTwoFingerGestures(object owner)
        {
            if (!ReferenceEquals(_twoFingerOwner, owner))
            {
                return;
            }

            _twoFingerOwner = null;
            // The flag is cleared only on a real release, never by a non-holder's call.
            IsTwoFingerScrollOnDifferentControlsDetected = false;
        }

        public bool TryPerformOneFingerGesture(object owner)
        {
            // The caller must pass both gates. If control A holds an exclusive capture, control B
            // is refused. If A holds the one-finger slot with no capture, B is still refused. A
            // repeat call by the current one-finger owner succeeds.
            if (!IsFreeOrCapturedForOneFingerGestureBy(owner) || (_oneFingerOwner != null && !ReferenceEquals(_oneFingerOwner, owner)))
            {
                return false;
            }

            _oneFingerOwner = owner;
            return true;
        }

        public bool TryCaptureExclusively(object owner)
        {
            // Only the exclusive slot is checked, so a control can capture while another control
            // is in the middle of a one-finger gesture.
            if (!IsFreeOrCapturedForOneFingerGestureBy(owner))
            {
                return false;
            }

            _exclusiveOwner = owner;
            return true;
        }

        public void ReleaseExclusivelyIfNeeded(object owner)
        {
            if (ReferenceEquals(_exclusiveOwner, owner))
            {
                _exclusiveOwner = null;
            }
        }

        public bool IsFreeOrCapturedForOneFingerGestureBy(object owner) => _exclusiveOwner == null || ReferenceEquals(_exclusiveOwner, owner);

        public void StopOneFingerGesture(object owner)
        {
            if (ReferenceEquals(_oneFingerOwner, owner))
            {
                _oneFingerOwner = null;
            }
        }
    }
}
