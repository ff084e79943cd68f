/*
 * Holds one flag that says whether fragment transactions can run, and raises Changed only when the
 * value actually flips, so setting the same value twice notifies no one. It starts out false.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Droid.ViewModels.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>Whether the activity's fragment manager takes transactions now; the activity sets it.</summary>
    public class FragmentTransactionAvailabilityService : IFragmentTransactionAvailabilityService
    {
        private bool _isEnabled;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (_isEnabled == value)
                {
                    return;
                }

                _isEnabled = value;
                Changed.Raise();
            }
        }

        public event Action Changed;
    }
}
