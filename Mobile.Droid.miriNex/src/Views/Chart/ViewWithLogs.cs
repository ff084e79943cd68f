/*
 * Writes an info log line naming the runtime type whenever a view is attached to a window,
 * detached or disposed. Each line is written before the base class handles the call.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class ViewWithLogs : ViewWithMemoryTracking
    {
        #region Fields

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ViewWithLogs));

        #endregion

        #region Constructors

        /// <summary>
        /// The handle constructor lets the Android runtime create the managed wrapper around an
        /// existing Java object.
        /// </summary>
        protected ViewWithLogs(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ViewWithLogs(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        public ViewWithLogs(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public ViewWithLogs(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        #endregion

        #region Methods

        protected override void OnAttachedToWindow()
        {
            _logger.Info($"{GetType()} has been attached to window");
            base.OnAttachedToWindow();
        }

        protected override void OnDetachedFromWindow()
        {
            _logger.Info($"{GetType()} has been detached from window");
            base.OnDetachedFromWindow();
        }

        protected override void Dispose(bool disposing)
        {
            // The flag is true for an explicit Dispose and false when called from the finalizer.
            _logger.Info($"{GetType()} has been disposed with flag={disposing}");
            base.Dispose(disposing);
        }

        #endregion
    }
}
