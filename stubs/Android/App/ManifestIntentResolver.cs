// Stand-in for Android's package manager: reads the app's AndroidManifest.xml (copied beside the app into its output
// folder) to resolve an implicit intent (one that names no class, such as a VIEW intent for a link) to the activity
// whose intent filter takes its action, categories and data scheme and host, and to give an activity's launch mode.
// Activities are named by the Java name of their [Register] attribute or by their class name.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    internal static class ManifestIntentResolver
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        /// <summary>The activity class whose intent filter takes the intent; null when none does.</summary>
        public static Type Resolve(Intent intent)
        {
            var activity = Activities().FirstOrDefault(a => a.Element.Elements("intent-filter").Any(f => Matches(f, intent)));
            return activity.Element == null ? null : FindActivity(activity.Name);
        }

        /// <summary>The launch mode the manifest gives the activity class; "standard" when it gives none.</summary>
        public static string LaunchMode(Type activityType)
        {
            var activity = Activities().FirstOrDefault(a => a.Name == activityType.FullName || a.Name == JavaName(activityType));
            return (string)activity.Element?.Attribute(AndroidNs + "launchMode") ?? "standard";
        }

        private static (XElement Element, string Name)[] Activities()
        {
            var path = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
            if (!File.Exists(path))
            {
                return Array.Empty<(XElement, string)>();
            }

            var manifest = XDocument.Load(path).Root;
            var package = (string)manifest.Attribute("package");
            return manifest.Descendants("activity")
                           .Select(a => (a, (string)a.Attribute(AndroidNs + "name")))
                           .Select(a => (a.Item1, a.Item2.StartsWith(".") ? package + a.Item2 : a.Item2))
                           .ToArray();
        }

        /// <summary>As Android matches for an activity start: the action, every category of the intent and DEFAULT, the data's scheme and host.</summary>
        private static bool Matches(XElement filter, Intent intent)
        {
            string[] Values(string element, string attribute) =>
                filter.Elements(element).Select(e => (string)e.Attribute(AndroidNs + attribute)).Where(v => v != null).ToArray();

            var schemes = Values("data", "scheme");
            var hosts = Values("data", "host");
            return Values("action", "name").Contains(intent.Action) &&
                   intent.Categories.Append(Intent.CategoryDefault).All(Values("category", "name").Contains) &&
                   (schemes.Length == 0 ? intent.Data == null : schemes.Contains(intent.Data?.Scheme)) &&
                   (hosts.Length == 0 || hosts.Contains(intent.Data?.Host));
        }

        private static Type FindActivity(string name) =>
            AppDomain.CurrentDomain.GetAssemblies()
                     .Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == typeof(Activity).Assembly.GetName().Name))
                     .SelectMany(a => a.GetExportedTypes())
                     .FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && (t.FullName == name || JavaName(t) == name));

        private static string JavaName(Type type) =>
            ((RegisterAttribute)Attribute.GetCustomAttribute(type, typeof(RegisterAttribute), false))?.Name;
    }
}
