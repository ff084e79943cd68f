using System;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>Creates the full-screen fragment that shows a back stack item's view model.</summary>
    public class BackStackFragmentActivator : IBackStackViewActivator
    {
        public IBackStackView Create(IBackStackItem backStackItem)
        {
            var fragmentType = FragmentTypes.Find(typeof(BaseFullScreenFragment<>), backStackItem.ViewModelType);
            var view = (IBackStackView)Activator.CreateInstance(fragmentType);
            view.BackStackItem = backStackItem;
            view.Initialize();
            return view;
        }
    }
}
