// Stand-in for the Android API: the resource table (R) of the app. Android fills it from the APK; here the host fills
// it from the app's generated Resource class (Register) and points it at the app's Resources folder.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        private static readonly Dictionary<(string type, string name), int> _ids = new Dictionary<(string, string), int>();
        private static readonly Dictionary<int, (string type, string name)> _names = new Dictionary<int, (string, string)>();

        /// <summary>The app's package name.</summary>
        public static string PackageName { get; set; } = "app";

        /// <summary>The folder that holds layout/, values/, drawable/ ... (the app's Resources folder).</summary>
        public static string ResourceDirectory { get; set; }

        /// <summary>
        /// Takes every int constant of the nested classes of a generated Resource class (Resource.Id.x,
        /// Resource.Layout.y ...) under its Android type name (id, layout, string, dimen, attr ...).
        /// </summary>
        public static void Register(Type resourceClass)
        {
            foreach (var nested in resourceClass.GetNestedTypes(BindingFlags.Public))
            {
                var type = TypeName(nested.Name);
                if (type == "styleable")
                {
                    // Styleable fields are indexes into their attribute arrays, not resource ids.
                    continue;
                }

                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.FieldType == typeof(int))
                    {
                        Register(type, field.Name, (int)field.GetValue(null));
                    }
                }
            }
        }

        public static void Register(string type, string name, int id)
        {
            _ids[(type, name)] = id;
            _names[id] = (type, name);
        }

        /// <summary>The id of a resource, 0 when unknown.</summary>
        public static int GetId(string type, string name) => _ids.TryGetValue((type, name), out var id) ? id : 0;

        public static bool TryGetName(int id, out string type, out string name)
        {
            var found = _names.TryGetValue(id, out var entry);
            type = entry.type;
            name = entry.name;
            return found;
        }

        /// <summary>Resolves "@type/name" or "@+id/name" (also with a package prefix) to an id, 0 when not a reference.</summary>
        public static int ResolveReference(string value)
        {
            if (string.IsNullOrEmpty(value) || (value[0] != '@' && value[0] != '?'))
            {
                return 0;
            }

            var body = value.Substring(1).TrimStart('+');
            var colon = body.IndexOf(':');
            if (colon >= 0)
            {
                body = body.Substring(colon + 1);
            }

            var slash = body.IndexOf('/');
            return slash < 0 ? 0 : GetId(body.Substring(0, slash), body.Substring(slash + 1));
        }

        private static string TypeName(string nestedClassName)
        {
            switch (nestedClassName)
            {
                case "Attribute": return "attr";
                case "Dimension": return "dimen";
                case "Boolean": return "bool";
                case "Animation": return "anim";
                default: return nestedClassName.ToLowerInvariant();
            }
        }
    }
}
