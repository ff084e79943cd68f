/*
 * Answers questions about which view-model types are on the main-thread back stack.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(InstanceKind.MemberPerInstance, typeof(IBackStackInformationService))]
    public sealed class BackStackInformationService : IBackStackInformationService
    {
        private readonly IMainThreadBackStack _mainThreadBackStack;

        public BackStackInformationService(IMainThreadBackStack mainThreadBackStack)
        {
            _mainThreadBackStack = mainThreadBackStack;
        }

        /// <summary>
        /// Uses type equality, so an entry whose type is a subclass doesn't match its base type.
        /// </summary>
        public bool ContainsExactType(Type viewModel)
        {
            return _mainThreadBackStack.BackStack.Any(item => item.ViewModelType == viewModel);
        }

        /// <summary>
        /// Returns true when some entry's type equals, derives from or implements any of
        /// viewModelTypes; with no types passed it returns false.
        /// </summary>
        public bool ContainsAnyAssignableType(params Type[] viewModelTypes)
        {
            return _mainThreadBackStack.BackStack.Any(backStackItem => viewModelTypes.Any(viewModelType => viewModelType.IsAssignableFrom(backStackItem.ViewModelType)));
        }
    }
}
