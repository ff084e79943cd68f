/*
 * Builds a key from the type's short Name, a space and a new GUID, so repeated calls give
 * different keys.
 */
using System;

namespace Mobile.ViewModels.Services.Navigation.Registry
{
    public class ViewModelUniqueKeyGenerator : IViewModelUniqueKeyGenerator
    {
        public string Generate(Type viewModelType)
        {
            return $"{viewModelType.Name} {Guid.NewGuid()}";
        }
    }
}
