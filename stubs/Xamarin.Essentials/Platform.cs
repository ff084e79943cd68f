// Stand-in for Xamarin.Essentials: device and platform facts (DeviceInfo, DevicePlatform, FileSystem).
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string _name;

        private DevicePlatform(string name)
        {
            _name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other) => string.Equals(_name, other._name, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => _name == null ? 0 : _name.GetHashCode();

        public override string ToString() => _name ?? string.Empty;
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// The host machine's name here, where Xamarin.Essentials gives the device's model.
        /// </summary>
        public static string Model => Environment.MachineName;

        /// <summary>
        /// The host operating system's version, not the device's.
        /// </summary>
        public static string VersionString => Environment.OSVersion.Version.ToString();

        /// <summary>The app is the Android build, run here by the stand-in host.</summary>
        public static DevicePlatform Platform => DevicePlatform.Android;
    }

    public static class FileSystem
    {
        /// <summary>
        /// A folder on the host (under APP_DATA_ROOT when set) rather than the app's private
        /// storage; each read also creates it.
        /// </summary>
        public static string AppDataDirectory => EnsureDirectory(Path.Combine(Root, "files"));

        public static string CacheDirectory => EnsureDirectory(Path.Combine(Root, "cache"));

        private static string Root =>
            Environment.GetEnvironmentVariable("APP_DATA_ROOT")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Mobile.Droid");

        private static string EnsureDirectory(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
