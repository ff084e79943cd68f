/*
 * One back-stack entry: a view-model type plus an optional parameter object, both set in the
 * constructor and exposed read-only.
 */
using System;

namespace Mobile.ViewModels.Services.Navigation
{
    public class BackStackConfigurationItem : IBackStackConfigurationItem
    {
        public BackStackConfigurationItem(Type viewModelType, object viewModelParameter = null)
        {
            ViewModelType = viewModelType;
            ViewModelParameter = viewModelParameter;
        }

        public Type ViewModelType { get; }
        public object ViewModelParameter { get; }
    }
}
