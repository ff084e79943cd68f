/*
 * Contract for the test tools screen: a navigatable, disposable view model that exposes its menu
 * entries and an analytics screen id.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Services;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools;
using Mobile.ViewModels.Apps.Menu.Items.LogLevels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.TestTools.BugTemplate;
using Mobile.ViewModels.TestTools.Charts;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.ViewModels.TestTools.NewBPA;
using Mobile.ViewModels.TestTools.UIThreadPolicyViolation;
using Mobile.ViewModels.Validation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.TestTools
{
    public interface ITestToolsViewModel : INavigatableViewModel, IDisposable
    {
        /// <summary>
        /// Each entry is a test tools item view model. The collection uses the same UI-thread
        /// collection type as the chart download screen.
        /// </summary>
        IUIThreadCollection<ITestToolsItemViewModel> Items { get; }
        /// <summary>
        /// Screen id for analytics, read-only through this interface.
        /// </summary>
        string AnalyticScreenId { get; }
    }
}
