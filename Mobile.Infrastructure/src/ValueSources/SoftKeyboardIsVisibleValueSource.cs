/*
 * Tracks whether the on-screen keyboard is shown. It turns keyboard show and hide events raised on
 * the UI thread into a boolean value read on the main thread. Each event handler posts a setter to
 * the main-thread dispatcher. The setter updates the stored flag and invalidates only when the
 * value actually changes. The value is false until the first show event has been dispatched.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.ValueSources;
using Mobile.Infrastructure.Services;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Infrastructure.ValueSources
{
    [Export(InstanceKind.Transient, typeof(ISoftKeyboardIsVisibleValueSource))]
    public class SoftKeyboardIsVisibleValueSource : AbstractValueSource<bool>, ISoftKeyboardIsVisibleValueSource
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        private bool _isSoftKeyboardVisible;
        private IKeyboardUIThreadEventsSource _keyboardUIThreadEventsSource;

        public SoftKeyboardIsVisibleValueSource(IKeyboardUIThreadEventsSource keyboardUIThreadEventsSource, IMainThreadDispatcher mainThreadDispatcher) : base(ThreadKind.Main)
        {
            _keyboardUIThreadEventsSource = keyboardUIThreadEventsSource;
            _mainThreadDispatcher = mainThreadDispatcher;

            _keyboardUIThreadEventsSource.KeyboardWillShowWithHeight += OnKeyboardWillShowInUIThread;
            _keyboardUIThreadEventsSource.KeyboardWillHide += OnKeyboardWillHideInUIThread;
        }

        /// <summary>
        /// Returns the stored flag directly; nothing is computed on read.
        /// </summary>
        public override bool Value => _isSoftKeyboardVisible;

        private void OnKeyboardWillHideInUIThread()
        {
            ThreadAssert.IsUI();

            // The dispatch is neither awaited nor cancellable, so the value changes some time
            // after the UI event.
            _mainThreadDispatcher.ExecuteAsync(() => SetIsSoftKeyboardVisible(false), DispatcherPriority.Normal, PublicCancellationToken.None);
        }

        private void OnKeyboardWillShowInUIThread(float softKeyboardHeight)
        {
            ThreadAssert.IsUI();

            // The reported keyboard height is ignored; only visibility is recorded.
            _mainThreadDispatcher.ExecuteAsync(() => SetIsSoftKeyboardVisible(true), DispatcherPriority.Normal, PublicCancellationToken.None);
        }

        private void SetIsSoftKeyboardVisible(bool newValue)
        {
            ThreadAssert.IsMain();

            // Equal values are skipped, so repeated show or hide events do not invalidate
            // listeners again.
            if (_isSoftKeyboardVisible == newValue)
                return;

            _isSoftKeyboardVisible = newValue;

            Invalidate();
        }

        public void Dispose()
        {
            _keyboardUIThreadEventsSource.KeyboardWillShowWithHeight -= OnKeyboardWillShowInUIThread;
            _keyboardUIThreadEventsSource.KeyboardWillHide -= OnKeyboardWillHideInUIThread;

            _keyboardUIThreadEventsSource = null;
        }
    }
}
