/*
 * Exposes two static tuning values as editable decimal properties for a test-tools page: a
 * scroll-versus-pinch threshold and a count of consecutive motion events before scrolling starts.
 * Each value is wrapped in a mutable thread-safe field. The field is seeded from the static's
 * current value and given a callback that assigns the static.
 */
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.Droid.ViewModels.TestTools.UiTweakTools
{
    public class UiTweakToolsViewModel : PageViewModel<UiTweakViewModelParameters>
    {
        private readonly IMobileThreadSafeField<float> _zoomScrollRatioField;
        private readonly IMobileThreadSafeField<int> _motionEventsInARowToStartScrollingField;

        public UiTweakToolsViewModel(IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            // The first instance is seeded with 1.1. A later instance starts from whatever the
            // static holds at that moment.
            _zoomScrollRatioField = MobileThreadSafeFields.CreateMutable(this, ScrollPinchThreshold, value =>
            {
                ScrollPinchThreshold = value;
            });

            _motionEventsInARowToStartScrollingField = MobileThreadSafeFields.CreateMutable(this, EventsInARowToStartScrolling, value =>
            {
                EventsInARowToStartScrolling = value;
            });
        }

        public static float ScrollPinchThreshold = 1.1f;
        public static int EventsInARowToStartScrolling = 25;
        public decimal ZoomScrollRatio
        {
            get => (decimal)_zoomScrollRatioField.Get();
            set => _zoomScrollRatioField.Set((float)value);
        }

        public decimal MotionEventsInARowToStartScrolling
        {
            get => (decimal)_motionEventsInARowToStartScrollingField.Get();
            // The decimal-to-int cast truncates toward zero, so 25.9 is stored as 25.
            set => _motionEventsInARowToStartScrollingField.Set((int)value);
        }

        public override string AnalyticScreenId => "UiTweakTestTool";

        /// <summary>
        /// Both wrapped fields are disposed after the base page is disposed.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _zoomScrollRatioField.Dispose();
            _motionEventsInARowToStartScrollingField.Dispose();
        }
    }
}
