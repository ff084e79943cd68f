/*
 * Reads the running package's version name from the Android package manager once, at construction,
 * and exposes it unchanged as Version.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class ApplicationVersionProvider : IApplicationVersionProvider
    {
        public ApplicationVersionProvider()
        {
            var context = Android.App.Application.Context;
            // Flag value 0 asks for the basic package info, which already includes VersionName.
            var package = context.PackageManager.GetPackageInfo(context.PackageName, 0);

            Version = package.VersionName;
        }

        public string Version { get; }
    }
}
