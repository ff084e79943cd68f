using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>
    /// Shows the back stack's screens in the activity's content frame: the top one is shown, the others
    /// stay added but hidden. A dialog is shown over the window and leaves the views under it shown, down to
    /// the first screen. Transactions are committed to run on the UI thread's queue, so the lists here are
    /// kept as they will be once the queued transactions ran.
    /// </summary>
    public class BackStackFragmentManagerAdapter : IBackStackViewsManagerAdapter
    {
        private readonly FragmentManager _fragmentManager;
        private readonly int _containerViewId;
        private readonly List<IBackStackView> _views;

        public BackStackFragmentManagerAdapter(FragmentManager fragmentManager, int containerViewId)
        {
            _fragmentManager = fragmentManager;
            _containerViewId = containerViewId;
            _views = fragmentManager.Fragments.OfType<IBackStackView>().ToList();
            ProspectiveTop = _views.LastOrDefault(v => !((Fragment)v).IsHidden);
        }

        public IBackStackView ProspectiveTop { get; private set; }

        public IEnumerable<IBackStackView> BackStackViews => _views;

        public IEnumerable<object> AllViews => _fragmentManager.Fragments;

        public void RemoveAsync(IBackStackView view)
        {
            _views.Remove(view);
            if (ProspectiveTop == view)
            {
                ProspectiveTop = null;
            }

            _fragmentManager.BeginTransaction().Remove((Fragment)view).Commit();
        }

        public void ShowAsync(IBackStackView view)
        {
            HideOthers(view).Show((Fragment)view).Commit();
            ProspectiveTop = view;
        }

        public void AddAsync(IBackStackView view)
        {
            _views.Add(view);
            HideOthers(view).Add(view is DialogFragment ? 0 : _containerViewId, (Fragment)view, view.BackStackItem?.Id).Commit();
            ProspectiveTop = view;
        }

        private FragmentTransaction HideOthers(IBackStackView view)
        {
            var transaction = _fragmentManager.BeginTransaction();
            var shown = view;
            for (var i = _views.Count - 1; i >= 0; i--)
            {
                var other = _views[i];
                if (other == shown && shown is DialogFragment && i > 0)
                {
                    shown = _views[i - 1];
                    transaction.Show((Fragment)shown);
                }
                else if (other != shown && other != view)
                {
                    transaction.Hide((Fragment)other);
                }
            }

            return transaction;
        }
    }
}
