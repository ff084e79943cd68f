/*
 * Exported as the IListOptionViewModelsFactory singleton. It creates one
 * ListOptionViewModelWithValue per call for any value type and passes along the shared
 * ICurrentCultureService. Each created option subscribes to culture changes, and its Dispose
 * removes that subscription.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Localization;

namespace Mobile.ViewModels.Controls.ListOption
{
    [Export(InstanceKind.Singleton, typeof(IListOptionViewModelsFactory))]
    public class ListOptionViewModelsFactory : IListOptionViewModelsFactory
    {
        private readonly ICurrentCultureService _currentCultureService;

        public ListOptionViewModelsFactory(ICurrentCultureService currentCultureService)
        {
            _currentCultureService = currentCultureService;
        }

        public IListOptionViewModelWithValue<TValue> Create<TValue>(Func<string> titleGetter, TValue value,
            bool isDisabled)
        {
            return new ListOptionViewModelWithValue<TValue>(
                _currentCultureService, titleGetter, value, isDisabled);
        }
    }
}
