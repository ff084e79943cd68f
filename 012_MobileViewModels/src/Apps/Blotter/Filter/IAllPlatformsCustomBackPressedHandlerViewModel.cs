using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Blotter;
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    public interface IAllPlatformsCustomBackPressedHandlerViewModel : INavigatableViewModelWithParameter<EmptyViewModelParameter>, IInitializableViewModel, IDisposable
    {
        UIThreadCollection<ICheckBoxTreeViewModel> Groups { get; }
        bool IsLoading { get; }
        string Title { get; }
        void HandleBackPressed();
        string AnalyticScreenId { get; }
        void OnCurrentCultureChanged();
    }
}
