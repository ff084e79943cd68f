using Mobile.Domain.Async;
using Mobile.ViewModels.Validation;
using System;

namespace Mobile.ViewModels.Base
{
    /// <summary>
    /// Interface of viewmodel, used in platform with pages/fragments concept for UI presentation. 
    /// </summary>
    public interface IPageViewModel : INavigatableViewModel, IAsyncInitialization, IViewModelWithValidation, IDisposable
    {
        /// <summary>
        /// Indicates whether the viewmodel is initialized. Initialization process is determined by concrete viewmodel implementation.
        /// </summary>
        bool IsInitialized { get; }
    }
}
