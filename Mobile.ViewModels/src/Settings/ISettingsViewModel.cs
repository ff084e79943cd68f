/*
 * Contract for the settings screen: a navigatable, disposable view model that adds only a Title
 * string.
 */
using Mobile.ViewModels.Base;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Analytic;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Settings.Tabs;
using Mobile.ViewModels.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Settings
{
    public interface ISettingsViewModel : INavigatableViewModel, IDisposable
    {
        /// <summary>
        /// Only a getter is declared, so holders of this contract cannot set the title.
        /// </summary>
        string Title { get; }
    }
}
