// Stand-in for the Android API: Android.OS (Bundle, Build, Trace, Process, SystemClock, Vibrator, Debug) and
// Android.Manifest. Figures come from this process; the host has no vibrator.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Android.OS
{
    public interface IParcelable : Android.Runtime.IJavaObject
    {
    }

    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        internal void Put(string key, object value) => _values[key] = value;

        public string GetString(string key) => _values.TryGetValue(key, out var value) ? value as string : null;

        public Java.Lang.Object GetParcelable(string key) =>
            _values.TryGetValue(key, out var value) ? value as Java.Lang.Object : null;

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public void PutInt(string key, int value) => _values[key] = value;

        public int GetInt(string key) => _values.TryGetValue(key, out var value) && value is int number ? number : 0;

        public void Clear() => _values.Clear();

        public ICollection<string> KeySet() => new List<string>(_values.Keys);

        /// <summary>The value under the key; a plain value comes wrapped, as a Java string would.</summary>
        public Java.Lang.Object Get(string key)
        {
            if (!_values.TryGetValue(key, out var value) || value == null)
            {
                return null;
            }

            return value as Java.Lang.Object ?? new Java.Lang.String(value.ToString());
        }
    }

    public enum BuildVersionCodes
    {
        O = 26,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        Tiramisu = 33,
        UpsideDownCake = 34
    }

    public static class Build
    {
        public static string Model => Environment.MachineName;

        public static class VERSION
        {
            /// <summary>The API level the stand-in answers as.</summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
        }
    }

    public static class Trace
    {
        /// <summary>
        /// Records nothing; on Android the sections show up in system traces.
        /// </summary>
        public static void BeginSection(string sectionName)
        {
        }

        public static void EndSection()
        {
        }
    }

    public static class Process
    {
        public static int MyPid() => Environment.ProcessId;

        public static void KillProcess(int pid)
        {
            if (pid == Environment.ProcessId)
            {
                Environment.Exit(0);
            }

            System.Diagnostics.Process.GetProcessById(pid).Kill();
        }
    }

    public static class SystemClock
    {
        /// <summary>
        /// Gives CPU time of the whole process, all threads together, not of the calling thread as
        /// Android does.
        /// </summary>
        public static long CurrentThreadTimeMillis() =>
            (long)System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime.TotalMilliseconds;

        public static long ElapsedRealtime() => Environment.TickCount64;
    }

    public class VibrationEffect : Java.Lang.Object
    {
        public const int DefaultAmplitude = -1;

        private VibrationEffect(long milliseconds)
        {
            Milliseconds = milliseconds;
        }

        public long Milliseconds { get; }

        /// <summary>
        /// The amplitude is dropped unchecked; Android throws IllegalArgumentException unless it is
        /// DefaultAmplitude or 1 to 255.
        /// </summary>
        public static VibrationEffect CreateOneShot(long milliseconds, int amplitude) => new VibrationEffect(milliseconds);
    }

    public class Vibrator : Java.Lang.Object
    {
        public bool HasVibrator => false;

        public static Vibrator FromContext(Android.Content.Context context) => new Vibrator();

        public void Vibrate(VibrationEffect effect)
        {
        }

        public void Vibrate(long milliseconds)
        {
        }
    }

    public static class Debug
    {
        public class MemoryInfo : Java.Lang.Object
        {
            /// <summary>Proportional set size in kilobytes.</summary>
            public int TotalPss { get; internal set; }
        }

        public static void GetMemoryInfo(MemoryInfo memoryInfo)
        {
            // The working set stands in for PSS, so shared pages count in full rather than in
            // proportion as on Android.
            memoryInfo.TotalPss = (int)(System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 / 1024);
        }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string ReadMediaImages = "android.permission.READ_MEDIA_IMAGES";
            public const string ReadMediaVideo = "android.permission.READ_MEDIA_VIDEO";
        }
    }
}
