/*
 * Typed wrappers that turn a view model type argument into the Type-based calls on
 * INavigationService.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation
{
    public static class NavigationServiceExtensions
    {
        public static void Push<TViewModel>(this INavigationService navigationService)
            where TViewModel : INavigatableViewModel
        {
            navigationService.Push(typeof(TViewModel));
        }

        /// <summary>
        /// The constraint ties TParameter to the view model's parameter interface, so passing a
        /// parameter of the wrong type fails at compile time.
        /// </summary>
        public static void Push<TViewModel, TParameter>(this INavigationService navigationService, TParameter parameter)
            where TViewModel : INavigatableViewModelWithParameter<TParameter>
        {
            navigationService.Push(typeof(TViewModel), parameter);
        }

        public static void SetBackStack<TViewModel>(this INavigationService navigationService)
            where TViewModel : INavigatableViewModel
        {
            navigationService.SetBackStack(typeof(TViewModel));
        }
    }
}
