// Stand-in for the Android API: Android.Views.LayoutInflater. Builds views from the app's layout XML files
// (ResourceIdManager.ResourceDirectory/layout/NAME.xml, NAME from the layout id). An element names its view by a
// simple framework name (TextView, FrameLayout ...), a Java or .NET full class name (android.widget.TextView,
// androidx.constraintlayout.widget.ConstraintLayout, Mobile.Droid.X) or the name of a [Register] attribute.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly string[] _frameworkNamespaces = { "Android.Widget.", "Android.Views.", "Android.Webkit." };
        private static Dictionary<string, Type> _viewTypes;

        public LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        /// <summary>
        /// Builds the layout's view tree. With attachToRoot the tree is added to root and root is returned (a
        /// &lt;merge&gt; layout adds its children); otherwise the new tree's top view.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var top = LoadLayout(resource);
            if (top.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                {
                    throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                }

                InflateChildren(top, root);
                return root;
            }

            var view = CreateViewTree(top);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }

            return view;
        }

        private static XElement LoadLayout(int resource)
        {
            if (!ResourceIdManager.TryGetName(resource, out var type, out var name) || type != "layout")
            {
                throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + resource.ToString("x"));
            }

            var path = Path.Combine(ResourceIdManager.ResourceDirectory ?? "Resources", "layout", name + ".xml");
            if (!File.Exists(path))
            {
                // aapt lower-cases file names; the generated Resource class keeps them as written.
                path = Directory.Exists(Path.GetDirectoryName(path))
                    ? Directory.GetFiles(Path.GetDirectoryName(path), "*.xml")
                        .FirstOrDefault(p => string.Equals(Path.GetFileNameWithoutExtension(p), name, StringComparison.OrdinalIgnoreCase)) ?? path
                    : path;
            }

            return XDocument.Load(path).Root;
        }

        private View CreateViewTree(XElement element)
        {
            var view = CreateView(element);
            if (view is ViewGroup group)
            {
                InflateChildren(element, group);
            }

            view.FinishInflate();
            return view;
        }

        private void InflateChildren(XElement parent, ViewGroup group)
        {
            foreach (var child in parent.Elements())
            {
                switch (child.Name.LocalName)
                {
                    case "include":
                        var layout = ResourceIdManager.ResolveReference((string)child.Attribute("layout"));
                        var before = group.ChildCount;
                        Inflate(layout, group, true);
                        // Unlike Android, where layout_width and layout_height on an include
                        // element replace those of the included layout's top view, this stub
                        // carries over only the include's id and ignores its other attributes.
                        var id = ResourceIdManager.ResolveReference((string)child.Attribute(XName.Get("id", AttributeSet.AndroidNamespace)));
                        if (id != 0 && group.ChildCount == before + 1)
                        {
                            group.GetChildAt(before).Id = id;
                        }

                        break;
                    // Both tags are dropped in this stub. Android makes the parent request focus
                    // for requestFocus, and sets a keyed tag on the parent for tag.
                    case "requestFocus":
                    case "tag":
                        break;
                    default:
                        group.AddView(CreateViewTree(child));
                        break;
                }
            }
        }

        private View CreateView(XElement element)
        {
            var name = element.Name.LocalName == "view" ? (string)element.Attribute("class") : element.Name.LocalName;
            var type = FindViewType(name)
                       ?? throw new InflateException($"Binary XML file: Error inflating class {name}");
            var attrs = new AttributeSet(element);

            var withAttrs = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            View view;
            if (withAttrs != null)
            {
                view = (View)withAttrs.Invoke(new object[] { Context, attrs });
            }
            else
            {
                // Android inflates only through the (Context, AttributeSet) constructor and throws
                // InflateException when it is missing. This stub falls back to a (Context)
                // constructor and applies the common attributes afterwards.
                var plain = type.GetConstructor(new[] { typeof(Context) })
                            ?? throw new InflateException($"Binary XML file: Error inflating class {name}: no (Context) constructor");
                view = (View)plain.Invoke(new object[] { Context });
                view.ApplyAttributes(attrs);
            }

            // In this stub, layout_width and layout_height always set the parameters, even with no
            // root. Android leaves a root-less top view's parameters unset, and with a root lets
            // the root build them.
            view.LayoutParameters ??= new ViewGroup.LayoutParams(
                LayoutSize(attrs.GetAttributeValue(AttributeSet.AndroidNamespace, "layout_width")),
                LayoutSize(attrs.GetAttributeValue(AttributeSet.AndroidNamespace, "layout_height")));
            return view;
        }

        private static int LayoutSize(string value)
        {
            switch (value)
            {
                case null:
                case "wrap_content":
                    return ViewGroup.LayoutParams.WrapContent;
                case "match_parent":
                case "fill_parent":
                    return ViewGroup.LayoutParams.MatchParent;
                default:
                    var reference = ResourceIdManager.ResolveReference(value);
                    return (int)(reference != 0
                        ? Android.Content.Res.Resources.System.GetDimension(reference)
                        : Android.Content.Res.Resources.ParseDimension(value, Android.Content.Res.Resources.System.DisplayMetrics.Density));
            }
        }

        private static Type FindViewType(string name)
        {
            if (_viewTypes == null || !Lookup(name, out _))
            {
                _viewTypes = ScanViewTypes();
            }

            return Lookup(name, out var type) ? type : null;
        }

        private static bool Lookup(string name, out Type type)
        {
            type = null;
            if (name.Contains('.'))
            {
                var key = name.StartsWith("com.google.", StringComparison.Ordinal) ? name.Substring("com.".Length) : name;
                return _viewTypes.TryGetValue(name.ToLowerInvariant(), out type) || _viewTypes.TryGetValue(key.ToLowerInvariant(), out type);
            }

            foreach (var ns in _frameworkNamespaces)
            {
                if (_viewTypes.TryGetValue((ns + name).ToLowerInvariant(), out type))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>Every non-abstract view class of the loaded assemblies, by lower-cased full and Register name.</summary>
        private static Dictionary<string, Type> ScanViewTypes()
        {
            var types = new Dictionary<string, Type>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] assemblyTypes;
                try
                {
                    assemblyTypes = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException e)
                {
                    assemblyTypes = e.Types.Where(t => t != null).ToArray();
                }

                foreach (var type in assemblyTypes)
                {
                    if (!typeof(View).IsAssignableFrom(type) || type.IsAbstract || type.IsGenericTypeDefinition)
                    {
                        continue;
                    }

                    types[type.FullName.Replace('+', '.').ToLowerInvariant()] = type;
                    var register = (RegisterAttribute)Attribute.GetCustomAttribute(type, typeof(RegisterAttribute), false);
                    if (register != null)
                    {
                        types[register.Name.Replace('/', '.').ToLowerInvariant()] = type;
                    }
                }
            }

            return types;
        }
    }

    public class InflateException : Exception
    {
        public InflateException(string message) : base(message)
        {
        }
    }
}
