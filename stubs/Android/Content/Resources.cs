// Stand-in for the Android API: Android.Content.Res (Resources, TypedArray, ColorStateList). Values come from the
// values/*.xml files under ResourceIdManager.ResourceDirectory; the screen is a fixed 360x640 at density 1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        private Dictionary<(string type, string name), string> _values;

        public static Resources System { get; } = new Resources();

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 360, HeightPixels = 640, Density = 1f };

        public Configuration Configuration { get; } = new Configuration { Orientation = Orientation.Portrait };

        public string GetResourceName(int resId)
        {
            if (!ResourceIdManager.TryGetName(resId, out var type, out var name))
            {
                throw new NotFoundException("Resource ID #0x" + resId.ToString("x"));
            }

            return $"{ResourceIdManager.PackageName}:{type}/{name}";
        }

        public string GetString(int resId) => Value(resId, "string");

        /// <summary>The id of the named resource of the type; 0 when the app has none.</summary>
        public int GetIdentifier(string name, string defType, string defPackage) => ResourceIdManager.GetId(defType, name);

        /// <summary>A dimension in pixels.</summary>
        public float GetDimension(int resId) => ParseDimension(Value(resId, "dimen"), DisplayMetrics.Density);

        public int GetColor(int resId) => Android.Graphics.Color.ParseColor(Value(resId, "color")).ToArgb();

        /// <summary>The colour a style item of the app's theme gives the attribute.</summary>
        internal int GetThemeColor(int attrResId)
        {
            if (!ResourceIdManager.TryGetName(attrResId, out var type, out var name) || type != "attr"
                || !Values().TryGetValue(("themeitem", name), out var value))
            {
                throw new NotFoundException("Theme attribute #0x" + attrResId.ToString("x"));
            }

            var reference = ResourceIdManager.ResolveReference(value);
            return reference != 0 ? GetColor(reference) : Android.Graphics.Color.ParseColor(value).ToArgb();
        }

        /// <summary>The raw text of a value resource, references followed.</summary>
        internal string Value(int resId, string expectedType)
        {
            if (!ResourceIdManager.TryGetName(resId, out var type, out var name) || type != expectedType)
            {
                throw new NotFoundException("Resource ID #0x" + resId.ToString("x"));
            }

            if (!Values().TryGetValue((type, name), out var value))
            {
                throw new NotFoundException($"{type}/{name}");
            }

            var reference = ResourceIdManager.ResolveReference(value);
            return reference != 0 && ResourceIdManager.TryGetName(reference, out var refType, out _) ? Value(reference, refType) : value;
        }

        internal static float ParseDimension(string text, float density)
        {
            text = text.Trim();
            var unitStart = text.Length;
            while (unitStart > 0 && char.IsLetter(text[unitStart - 1]))
            {
                unitStart--;
            }

            var number = float.Parse(text.Substring(0, unitStart), CultureInfo.InvariantCulture);
            var unit = text.Substring(unitStart);
            // The sp unit scales by density and ignores the font scale. Units other than dp, dip
            // and sp, such as pt, in or mm, return the bare number, where Android converts them to
            // pixels.
            return unit == "dp" || unit == "dip" || unit == "sp" ? number * density : number;
        }

        private Dictionary<(string type, string name), string> Values()
        {
            if (_values != null)
            {
                return _values;
            }

            var values = new Dictionary<(string, string), string>();
            var folder = ResourceIdManager.ResourceDirectory == null ? null : Path.Combine(ResourceIdManager.ResourceDirectory, "values");
            if (folder != null && Directory.Exists(folder))
            {
                foreach (var file in Directory.GetFiles(folder, "*.xml"))
                {
                    foreach (var element in XDocument.Load(file).Root.Elements())
                    {
                        var name = (string)element.Attribute("name");
                        if (name == null)
                        {
                            continue;
                        }

                        if (element.Name.LocalName == "style")
                        {
                            foreach (var item in element.Elements("item"))
                            {
                                values[("themeitem", ((string)item.Attribute("name")).Replace("android:", ""))] = item.Value.Trim();
                            }
                        }

                        var type = element.Name.LocalName == "item" ? (string)element.Attribute("type") : element.Name.LocalName;
                        // Values are kept raw: Android's processing of string resources (backslash
                        // escapes, quotes, whitespace collapsing) is not applied.
                        values[(type, name.Replace('.', '_'))] = element.Value;
                    }
                }
            }

            return _values = values;
        }

        public class NotFoundException : Java.Lang.Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    /// <summary>The attributes of a view's XML element, read in the order of a styleable's attribute ids.</summary>
    public class TypedArray : Java.Lang.Object
    {
        private readonly Resources _resources;
        private readonly IAttributeSet _set;
        private readonly int[] _attrs;

        internal TypedArray(Resources resources, IAttributeSet set, int[] attrs)
        {
            _resources = resources;
            _set = set;
            _attrs = attrs ?? new int[0];
        }

        public int Length() => _attrs.Length;

        public bool HasValue(int index) => Raw(index) != null;

        public string GetString(int index)
        {
            var raw = Raw(index);
            var reference = ResourceIdManager.ResolveReference(raw);
            return reference != 0 ? _resources.GetString(reference) : raw;
        }

        public bool GetBoolean(int index, bool defValue)
        {
            var raw = Raw(index);
            return raw == null ? defValue : bool.Parse(raw);
        }

        public int GetInt(int index, int defValue)
        {
            var raw = Raw(index);
            return raw == null ? defValue : int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defValue;
        }

        public int GetResourceId(int index, int defValue)
        {
            var reference = ResourceIdManager.ResolveReference(Raw(index));
            return reference != 0 ? reference : defValue;
        }

        public float GetDimension(int index, float defValue)
        {
            var raw = Raw(index);
            if (raw == null)
            {
                return defValue;
            }

            var reference = ResourceIdManager.ResolveReference(raw);
            return reference != 0 ? _resources.GetDimension(reference) : Resources.ParseDimension(raw, _resources.DisplayMetrics.Density);
        }

        /// <summary>
        /// Does nothing, so the array stays usable; Android throws on any call to a recycled
        /// TypedArray.
        /// </summary>
        public void Recycle()
        {
        }

        private string Raw(int index)
        {
            if (_set == null || index < 0 || index >= _attrs.Length || !ResourceIdManager.TryGetName(_attrs[index], out _, out var name))
            {
                return null;
            }

            // Framework attributes are named android_x in the generated class.
            return name.StartsWith("android_", StringComparison.Ordinal)
                ? _set.GetAttributeValue(AttributeSet.AndroidNamespace, name.Substring("android_".Length))
                : _set.GetAttributeValue(null, name);
        }
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int color)
        {
            DefaultColor = color;
        }

        public int DefaultColor { get; }

        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(color.ToArgb());
    }
}
