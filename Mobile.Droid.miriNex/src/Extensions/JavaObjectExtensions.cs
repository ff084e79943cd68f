using System;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class JavaObjectExtensions
    {
        /// <summary>Whether the Java peer is gone: the object was disposed or never had one.</summary>
        public static bool IsDisposedByAndroid(this Java.Lang.Object javaObject)
        {
            return javaObject == null || javaObject.Handle == IntPtr.Zero;
        }
    }
}
