/*
 * Reports memory figures in megabytes for performance instrumentation: process proportional set
 * size from Android's Debug API, managed heap size from the .NET GC, and total device RAM from
 * ActivityManager. The two platform reads return 0 on any exception instead of throwing.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using File = Java.IO.File;

namespace Mobile.Droid.miriNex.Services;

public class DroidMemoryStatusService : IMemoryStatusService
{
    public long GetTotalUsedMemoryInMegabytes()
    {
        try
        {
            var memoryInfo = new Debug.MemoryInfo();
            Debug.GetMemoryInfo(memoryInfo);

            // TotalPss is in kilobytes, hence the kilobyte conversion rather than the byte one
            // used by the other two methods.
            return memoryInfo.TotalPss.KilobytesToMegabytes();
        }
        catch
        {
            return 0;
        }
    }

    public long GetManagedUsedMemoryInMegabytes()
    {
        // No forced collection, so the figure includes garbage that has not yet been collected.
        return GC.GetTotalMemory(forceFullCollection: false).BytesToMegabytes();
    }

    public long GetTotalDeviceMemoryInMegabytes()
    {
        try
        {
            var memoryInfo = GetMemoryInfo();

            return memoryInfo.TotalMem.BytesToMegabytes();
        }
        catch
        {
            return 0;
        }
    }

    private static ActivityManager.MemoryInfo GetMemoryInfo()
    {
        var activityManager = ApplicationContext.Instance.GetSystemService(Context.ActivityService).JavaCast<ActivityManager>();
        var memoryInfo = new ActivityManager.MemoryInfo();
        // If the service cannot be cast to ActivityManager, the info object is returned without
        // being filled.
        activityManager?.GetMemoryInfo(memoryInfo);

        return memoryInfo;
    }
}
