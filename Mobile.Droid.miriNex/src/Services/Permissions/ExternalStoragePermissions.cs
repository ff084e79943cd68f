/*
 * Declares which Android runtime permissions stand for storage read and write access, chosen by OS
 * version each time the list is read. Below Android 13 (Tiramisu) the legacy external-storage
 * permissions are used. From Android 13 on, reading maps to the image and video media permissions,
 * and writing maps to none.
 */
using System.Collections.Generic;
using Android;
using Android.OS;
using Xamarin.Essentials;

namespace Mobile.Droid.miriNex.Services.Permissions;

// https://learn.microsoft.com/en-us/xamarin/xamarin-forms/app-fundamentals/essentials/permissions?tabs=ios#create-a-platform-specific-permission
// https://developer.android.com/about/versions/13/behavior-changes-13#granular-media-permissions
public class ReadStoragePermissions : Xamarin.Essentials.Permissions.BasePlatformPermission
{
    public override (string androidPermission, bool isRuntime)[] RequiredPermissions
    {
        get
        {
            // Built fresh on each get, so the SDK check runs every time the permissions are
            // queried.
            var permissions = new List<(string, bool)>();

            if (Build.VERSION.SdkInt < BuildVersionCodes.Tiramisu)
            {
                permissions.Add((Manifest.Permission.ReadExternalStorage, true));
            }
            else
            {
                permissions.Add((Manifest.Permission.ReadMediaImages, true));
                permissions.Add((Manifest.Permission.ReadMediaVideo, true));
            }

            return permissions.ToArray();
        }
    }
}

// https://learn.microsoft.com/en-us/xamarin/xamarin-forms/app-fundamentals/essentials/permissions?tabs=ios#create-a-platform-specific-permission
public class WriteStoragePermissions : Xamarin.Essentials.Permissions.BasePlatformPermission
{
    public override (string androidPermission, bool isRuntime)[] RequiredPermissions
    {
        get
        {
            var permissions = new List<(string, bool)>();

            // On Android 13 and later no permission is added, so the array is empty.
            if (Build.VERSION.SdkInt < BuildVersionCodes.Tiramisu)
            {
                permissions.Add((Manifest.Permission.WriteExternalStorage, true));
            }

            return permissions.ToArray();
        }
    }
}
