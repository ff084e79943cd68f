// Stand-in for the Android API: Android.Content.ISharedPreferences and its editor. Each preferences file is kept
// as shared_prefs/<name>.xml under the app's data folder (APP_DATA_ROOT, else the user's local app data), so
// committed values survive a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);

        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);

        bool Commit();
    }

    internal sealed class FileSharedPreferences : ISharedPreferences
    {
        private static readonly Dictionary<string, FileSharedPreferences> _opened = new Dictionary<string, FileSharedPreferences>();
        private readonly string _path;
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        private FileSharedPreferences(string path)
        {
            _path = path;
            if (File.Exists(path))
            {
                // Only string entries are read; other typed entries that Android also stores in
                // this file are skipped.
                foreach (var element in XDocument.Load(path).Root.Elements("string"))
                {
                    _values[(string)element.Attribute("name")] = element.Value;
                }
            }
        }

        /// <summary>One instance per file, as Android gives, so all readers see each commit.</summary>
        public static FileSharedPreferences Open(string name)
        {
            var root = Environment.GetEnvironmentVariable("APP_DATA_ROOT")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Mobile.Droid");
            var path = Path.Combine(root, "shared_prefs", name + ".xml");
            lock (_opened)
            {
                if (!_opened.TryGetValue(path, out var preferences))
                {
                    _opened[path] = preferences = new FileSharedPreferences(path);
                }

                return preferences;
            }
        }

        public string GetString(string key, string defValue)
        {
            lock (_values)
            {
                return _values.TryGetValue(key, out var value) ? value : defValue;
            }
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        private bool Commit(Dictionary<string, string> changes)
        {
            lock (_values)
            {
                foreach (var change in changes)
                {
                    if (change.Value == null)
                    {
                        _values.Remove(change.Key);
                    }
                    else
                    {
                        _values[change.Key] = change.Value;
                    }
                }

                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(_path));
                    var document = new XDocument(new XElement("map",
                        _values.Select(pair => new XElement("string", new XAttribute("name", pair.Key), pair.Value))));
                    var temporaryPath = _path + ".tmp";
                    document.Save(temporaryPath);
                    File.Move(temporaryPath, _path, true);
                    return true;
                }
                catch (IOException)
                {
                    return false;
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
            }
        }

        private sealed class Editor : ISharedPreferencesEditor
        {
            private readonly FileSharedPreferences _preferences;
            private readonly Dictionary<string, string> _changes = new Dictionary<string, string>();

            public Editor(FileSharedPreferences preferences)
            {
                _preferences = preferences;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                _changes[key] = value;
                return this;
            }

            /// <summary>
            /// The pending changes are not cleared after a commit, so a later commit on the same
            /// editor applies them again. Android's editor clears them on commit.
            /// </summary>
            public bool Commit() => _preferences.Commit(_changes);
        }
    }
}
