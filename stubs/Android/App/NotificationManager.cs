// Stand-in for the Android API: Android.App.NotificationManager. The host has no status bar; a cancelled
// notification is only reported on the console.
using System;

namespace Android.App
{
    public class NotificationManager : Java.Lang.Object
    {
        public void Cancel(int id) => Console.WriteLine($"[notification] {id} closed");
    }
}
