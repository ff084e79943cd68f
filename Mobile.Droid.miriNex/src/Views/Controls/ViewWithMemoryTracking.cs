/*
 * Counts live instances per runtime type. Every constructor adds one under GetType(), so a
 * subclass counts under its own type, and Dispose takes one away at most once per instance.
 * GetLiveInstanceCount reads the current count for a type.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// A view that counts its live instances by type, so a view type whose count only grows shows a
    /// leak.
    /// </summary>
    public class ViewWithMemoryTracking : View
    {
        /// <summary>
        /// Shared by all subclasses and threads. Every read and write holds its lock.
        /// </summary>
        private static readonly Dictionary<Type, int> _liveInstances = new Dictionary<Type, int>();
        /// <summary>
        /// True after the constructor's count and false after Dispose's. Example: two live
        /// instances give 2. Disposing one gives 1, and disposing it again leaves 1.
        /// </summary>
        private bool _counted;

        protected ViewWithMemoryTracking(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Count(1);
        }

        public ViewWithMemoryTracking(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
            Count(1);
        }

        public ViewWithMemoryTracking(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Count(1);
        }

        public ViewWithMemoryTracking(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr)
        {
            Count(1);
        }

        /// <summary>The live instances of a view type.</summary>
        public static int GetLiveInstanceCount(Type viewType)
        {
            lock (_liveInstances)
            {
                // A type that was never constructed gives 0. A type whose instances are all
                // disposed stays in the dictionary with 0.
                return _liveInstances.TryGetValue(viewType, out var count) ? count : 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (_counted)
            {
                Count(-1);
            }

            base.Dispose(disposing);
        }

        private void Count(int change)
        {
            lock (_liveInstances)
            {
                // A missing key leaves count at 0, so the first instance of a type stores 1.
                _liveInstances.TryGetValue(GetType(), out var count);
                _liveInstances[GetType()] = count + change;
            }

            _counted = change > 0;
        }
    }
}
