/*
 * Tracks the current main activity through a weak reference, so this provider never keeps a
 * destroyed activity alive. It exposes the activity through two interfaces, which assert the main
 * thread and the UI thread respectively. Changes are made on the UI thread and announced through
 * Changed.
 */
using System;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Droid.miriNex.Infrastructure.App;

namespace Mobile.Droid.miriNex.Services.MainActivity;

using MainActivity = Mobile.Droid.miriNex.Views.Main.MainActivity;

public class MainActivityProvider : IUIThreadMainActivityProvider, IMainThreadMainActivityProvider
{
    private readonly WeakReference<MainActivity> _mainActivityWeakReference = new WeakReference<MainActivity>(null);

    MainActivity IMainThreadMainActivityProvider.MainActivity
    {
        get
        {
            ThreadAssert.IsMain();
            return GetMainActivityOrNull();
        }
    }

    MainActivity IUIThreadMainActivityProvider.MainActivity
    {
        get
        {
            ThreadAssert.IsUI();
            return GetMainActivityOrNull();
        }
    }

    public event Action Changed;

    public void SetActivity(MainActivity mainActivity)
    {
        ThreadAssert.IsUI();

        _mainActivityWeakReference.SetTarget(mainActivity);

        Changed.Raise();
    }

    public void OnActivityDestroyed(MainActivity mainActivity)
    {
        ThreadAssert.IsUI();

        // Clears only when the destroyed activity is still the current one; if activity B was set
        // before A's destroy arrives, B stays.
        if (GetMainActivityOrNull() == mainActivity)
        {
            SetActivity(null);
        }
    }

    private MainActivity GetMainActivityOrNull()
    {
        _mainActivityWeakReference.TryGetTarget(out var mainActivity);

        return mainActivity;
    }
}
