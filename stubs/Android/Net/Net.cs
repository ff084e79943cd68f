// Stand-in for the Android API: Android.Net (Uri, TrafficStats) and Android.Media.AudioManager.
using System;

namespace Android.Net
{
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        private readonly string _text;
        private readonly System.Uri _uri;

        private Uri(string text)
        {
            _text = text;
            System.Uri.TryCreate(text, UriKind.Absolute, out _uri);
        }

        public string Scheme => _uri?.Scheme;

        public string Host => _uri?.Host;

        public string Path => _uri == null ? _text : System.Uri.UnescapeDataString(_uri.AbsolutePath);

        public string Query => _uri == null || _uri.Query.Length == 0 ? null : _uri.Query.Substring(1);

        public static Uri Parse(string uriString) => new Uri(uriString);

        public static Uri FromFile(Java.IO.File file) => new Uri(new System.Uri(System.IO.Path.GetFullPath(file.Path)).AbsoluteUri);

        public override string ToString() => _text;
    }

    public static class TrafficStats
    {
        /// <summary>Per-UID counters are not kept on this host.</summary>
        public const long Unsupported = -1;

        public static long GetUidRxBytes(int uid) => Unsupported;

        public static long GetUidTxBytes(int uid) => Unsupported;
    }
}

namespace Android.Media
{
    public enum RingerMode
    {
        Silent = 0,
        Vibrate = 1,
        Normal = 2
    }

    public class AudioManager : Java.Lang.Object
    {
        public RingerMode RingerMode { get; set; } = RingerMode.Normal;

        /// <summary>
        /// Each call gives a new manager, so a ringer mode set through one is not seen through the
        /// next; on Android it is the device's own setting.
        /// </summary>
        public static AudioManager FromContext(Android.Content.Context context) => new AudioManager();
    }
}
