/*
 * Tests the top view model's type: false when none is set, and true for T or any type assignable
 * to it.
 */
namespace Mobile.ViewModels.Services.Navigation
{
    public static class TopViewModelServiceExtensions
    {
        public static bool ViewModelTypeIs<T>(this ITopViewModelService topViewModelService)
        {
            return topViewModelService.TypeOfNavigatableViewModel != null &&
                   typeof(T).IsAssignableFrom(topViewModelService.TypeOfNavigatableViewModel);
        }
    }
}
