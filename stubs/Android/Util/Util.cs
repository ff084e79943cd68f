// Stand-in for the Android API: Android.Util (IAttributeSet over a layout element's attributes, DisplayMetrics, Log).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Android.Util
{
    public interface IAttributeSet
    {
        int AttributeCount { get; }

        string GetAttributeName(int index);

        string GetAttributeValue(int index);

        /// <summary>The value of an attribute; a null namespace matches any namespace.</summary>
        string GetAttributeValue(string namespaceUri, string name);
    }

    /// <summary>The attributes of one element of a layout file.</summary>
    public sealed class AttributeSet : IAttributeSet
    {
        public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

        private readonly List<XAttribute> _attributes;

        public AttributeSet(XElement element)
        {
            Element = element;
            _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList();
        }

        public XElement Element { get; }

        public int AttributeCount => _attributes.Count;

        public string GetAttributeName(int index) => _attributes[index].Name.LocalName;

        public string GetAttributeValue(int index) => _attributes[index].Value;

        public string GetAttributeValue(string namespaceUri, string name) =>
            _attributes.FirstOrDefault(a => a.Name.LocalName == name && (namespaceUri == null || a.Name.NamespaceName == namespaceUri))?.Value;
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }

        public float Density { get; set; }
    }


    public enum LogPriority
    {
        Verbose = 2,
        Debug = 3,
        Info = 4,
        Warn = 5,
        Error = 6
    }

    /// <summary>The system log: lines go to logcat.log under the app's data folder, apart from the screen's text.</summary>
    public static class Log
    {
        private static readonly object _lock = new object();

        public static int WriteLine(LogPriority priority, string tag, string msg)
        {
            var line = $"{DateTime.Now:MM-dd HH:mm:ss.fff} {priority.ToString()[0]}/{tag}: {msg}{Environment.NewLine}";
            var root = Environment.GetEnvironmentVariable("APP_DATA_ROOT")
                ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Mobile.Droid");
            lock (_lock)
            {
                System.IO.Directory.CreateDirectory(root);
                System.IO.File.AppendAllText(System.IO.Path.Combine(root, "logcat.log"), line);
            }

            return line.Length;
        }
    }
}
