// Stand-in for the Android API: Android.Content (Context, ContextWrapper, Intent, BroadcastReceiver,
// ContentResolver, GetSharedPreferences) and Android.Content.PM. Activities named by an Intent are started by Android.App.ActivityThread.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using Android.OS;
using Android.Util;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string AudioService = "audio";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";
        public const string VibratorService = "vibrator";

        public virtual Resources Resources => Resources.System;

        public virtual Context ApplicationContext => Android.App.Application.Context;

        public virtual string PackageName => ResourceIdManager.PackageName;

        public virtual PackageManager PackageManager => PackageManager.Instance;

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        public virtual void StartActivity(Intent intent) => Android.App.ActivityThread.StartActivity(this, intent, -1);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => FileSharedPreferences.Open(name);

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case ActivityService:
                    return new Android.App.ActivityManager();
                case InputMethodService:
                    return new Android.Views.InputMethods.InputMethodManager();
                case NotificationService:
                    return new Android.App.NotificationManager();
                case LayoutInflaterService:
                    return new Android.Views.LayoutInflater(this);
                // The audio and vibrator names give null here, though their constants are defined;
                // Android returns its audio manager and vibrator for them.
                default:
                    return null;
            }
        }

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>
        /// Values come only from the attribute set passed in. Unlike Android's overload, this one
        /// never applies the theme's defaults.
        /// </summary>
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => new TypedArray(Resources, set, attrs);
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper(Context baseContext)
        {
            BaseContext = baseContext;
        }

        public Context BaseContext { get; protected set; }
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x04000000,
        NewTask = 0x10000000,
        GrantReadUriPermission = 0x1,
        GrantWriteUriPermission = 0x2,
        LaunchAdjacent = 0x1000
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraText = "android.intent.extra.TEXT";

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            // The context argument is ignored; only the class is kept.
            ComponentType = type;
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string DataString => Data?.ToString();

        public string Type { get; private set; }

        public string Package { get; private set; }

        public ActivityFlags Flags { get; private set; }

        /// <summary>The class an explicit intent names.</summary>
        public Type ComponentType { get; }

        public List<string> Categories { get; } = new List<string>();

        public Bundle Extras { get; private set; }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        public Intent AddCategory(string category)
        {
            Categories.Add(category);
            return this;
        }

        public Intent PutExtra(string name, string value) => PutExtraValue(name, value);

        public Intent PutExtra(string name, Android.OS.IParcelable value) => PutExtraValue(name, value);

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent("android.intent.action.CHOOSER");
            chooser.PutExtraValue("android.intent.extra.INTENT", target);
            chooser.PutExtraValue("android.intent.extra.TITLE", title);
            return chooser;
        }

        private Intent PutExtraValue(string name, object value)
        {
            Extras ??= new Bundle();
            Extras.Put(name, value);
            return this;
        }

        public override string ToString() =>
            $"Intent {{ act={Action} dat={Data} typ={Type} pkg={Package} cmp={ComponentType?.FullName} }}";
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    /// <summary>Reads and writes file: URIs on disk (the Downloads collection too); other schemes have no provider here.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(LocalPath(uri));

        public Stream OpenOutputStream(Android.Net.Uri uri) => File.Create(LocalPath(uri));

        /// <summary>No provider here reports a type: null, as Android answers for file: URIs.</summary>
        public string GetType(Android.Net.Uri uri) => null;

        /// <summary>Adds a file to the Downloads collection (a folder here); a taken name gets a number, as on Android.</summary>
        public Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values)
        {
            if (uri.ToString() != Android.Provider.MediaStore.Downloads.ExternalContentUri.ToString())
            {
                return null;
            }

            var name = Path.GetFileName(values.GetAsString(Android.Provider.MediaStore.IMediaColumns.DisplayName) ?? "download");
            var path = Path.Combine(Android.Provider.MediaStore.Downloads.Folder, name);
            for (var i = 1; File.Exists(path); i++)
            {
                path = Path.Combine(Android.Provider.MediaStore.Downloads.Folder, $"{Path.GetFileNameWithoutExtension(name)} ({i}){Path.GetExtension(name)}");
            }

            File.Create(path).Dispose();
            // Gives a file: URI of the new file, where Android gives a content: URI of the new
            // row.
            return Android.Net.Uri.FromFile(new Java.IO.File(path));
        }

        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            // Selection, its arguments and the sort order are ignored, and the projection never
            // filters the one row. For a file: URI Android finds no provider and returns null,
            // while this gives a row.
            var path = LocalPath(uri);
            var row = new Dictionary<string, string>
            {
                { "_display_name", Path.GetFileName(path) },
                { "_size", new FileInfo(path).Length.ToString() }
            };
            return new Android.Database.RowCursor(projection ?? new[] { "_display_name", "_size" }, row);
        }

        private static string LocalPath(Android.Net.Uri uri)
        {
            if (uri.Scheme != "file" && uri.Scheme != null)
            {
                throw new FileNotFoundException("No content provider for " + uri);
            }

            return uri.Path;
        }
    }
}

namespace Android.Content.PM
{
    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }

        public string VersionName { get; internal set; }
    }

    public class ResolveInfo : Java.Lang.Object
    {
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }

        /// <summary>Only the app's own package is installed here.</summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            if (packageName != ResourceIdManager.PackageName)
            {
                throw new NameNotFoundException(packageName);
            }

            // The entry assembly's version stands in for the manifest's versionName, with "1.0.0"
            // when there is none.
            var version = System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version;
            return new PackageInfo { PackageName = packageName, VersionName = version?.ToString(3) ?? "1.0.0" };
        }

        /// <summary>Only activities of the app resolve: an intent naming one of its classes.</summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, int flags)
        {
            var result = new List<ResolveInfo>();
            // Implicit intents, such as a view or send action, resolve to nothing here. On
            // Android, other installed apps can resolve them.
            if (intent.ComponentType != null && typeof(Android.App.Activity).IsAssignableFrom(intent.ComponentType))
            {
                result.Add(new ResolveInfo());
            }

            return result;
        }
    }
}
