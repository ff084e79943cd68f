// Stand-in for the Android API: Android.Content.Res.Configuration (orientation, locale, layout direction),
// Java.Util.Locale (taken from the process's UI culture) and Android.Content.TrimMemory, the levels of the
// system's memory-trim calls.
namespace Android.Content.Res
{
    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2
    }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; }

        public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;

        public Android.Views.LayoutDirection LayoutDirection =>
            Locale != null && new global::System.Globalization.CultureInfo(Locale.Language).TextInfo.IsRightToLeft
                ? Android.Views.LayoutDirection.Rtl
                : Android.Views.LayoutDirection.Ltr;
    }
}

namespace Android.Views
{
    public enum LayoutDirection
    {
        Ltr = 0,
        Rtl = 1
    }
}

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        public Locale(string language)
        {
            Language = language;
        }

        public static Locale Default => new Locale(global::System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);

        /// <summary>The ISO 639 language code.</summary>
        public string Language { get; }
    }
}

namespace Android.Content
{
    public enum TrimMemory
    {
        RunningModerate = 5,
        RunningLow = 10,
        RunningCritical = 15,
        UiHidden = 20,
        Background = 40,
        Moderate = 60,
        Complete = 80
    }
}
