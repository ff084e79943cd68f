/*
 * Supplies Android storage permission checks to the shared permission service by passing the
 * platform-specific permission types for reading and writing to the inherited RequestAsync and
 * returning its result.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.Infrastructure.Services;
using Xamarin.Essentials;

namespace Mobile.Droid.miriNex.Services.Permissions;

public class DroidPermissionsService : AppPermissionsService
{
    public DroidPermissionsService(Lazy<IDialogService> dialogServiceLazy) 
        : base(dialogServiceLazy)
    {
    }

    protected override async Task<bool> CheckStorageWriteAsync()
    {
        return await RequestAsync<WriteStoragePermissions>();
    }

    protected override async Task<bool> CheckStorageReadAsync()
    {
        return await RequestAsync<ReadStoragePermissions>();
    }
}
