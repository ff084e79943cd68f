using System;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>
    /// Creates the fragment that shows a back stack item's view model: a dialog fragment for a dialog view model,
    /// else a full-screen fragment.
    /// </summary>
    public class BackStackFragmentActivator : IBackStackViewActivator
    {
        public IBackStackView Create(IBackStackItem backStackItem)
        {
            var fragmentKind = typeof(IDialogViewModel).IsAssignableFrom(backStackItem.ViewModelType) ? typeof(BaseDialogFragment<>) : typeof(BaseFullScreenFragment<>);
            var fragmentType = FragmentTypes.Find(fragmentKind, backStackItem.ViewModelType);
            var view = (IBackStackView)Activator.CreateInstance(fragmentType);
            view.BackStackItem = backStackItem;
            view.Initialize();
            return view;
        }
    }
}
