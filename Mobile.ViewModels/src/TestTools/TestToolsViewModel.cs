/*
 * Builds the fixed menu of diagnostic actions for a test-tools page and exposes it to the view.
 * The constructor creates every entry once, in display order. Each entry pairs a title and an
 * optional icon with a command. The command comes either from an injected factory or from an
 * inline MobileRelayCommand lambda. Two entries are added only when a platform check at
 * construction passes. The entries stay in a private list, which is also wrapped for the UI, and
 * Dispose releases the entries, then the wrapper, then the base page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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

namespace Mobile.ViewModels.TestTools
{
    [Export(InstanceKind.Transient, typeof(ITestToolsViewModel))]
    public class TestToolsViewModel : PageViewModel<EmptyViewModelParameter>, ITestToolsViewModel
    {
        /// <summary>
        /// Title for the timed crash entry; string.Format turns it into "Crash Test 20 Sec". The 20
        /// only appears in the text here; the delay the command actually uses is set inside the
        /// command that the factory creates, not in this class.
        /// </summary>
        public static readonly string CrashTestSeconds = string.Format("Crash Test {0} Sec", 20);

        /// <summary>
        /// Filled only inside the constructor and never changed afterwards. It is kept as a field
        /// so that Dispose can walk the same entries it created.
        /// </summary>
        private readonly List<ITestToolsItemViewModel> _itemsList = new List<ITestToolsItemViewModel>();

        public TestToolsViewModel(
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ITestToolsItemViewModelFactory testToolsItemViewModelFactory,
            IBuildConfiguration buildConfiguration,
            INavigationService navigationService,
            IFactory<IThrowAndHandleUnobservedTaskExceptionCommand> throwAndHandleUnobservedTaskExceptionCommandFactory,
            IFactory<ICrashTestWithTimeoutCommand> crashTestWithTimeoutCommandFactory,
            IFactory<ICheckRaiseEventWithoutSubscribersCommand> checkRaiseEventWithoutSubscribersCommandFactory,
            IFactory<IUIThreadPolicyViolationToggleCommand> uiThreadPolicyViolationToggleCommandFactory,
            IFactory<IInvalidateAuthTokenTestToolCommand> invalidateAuthTokenCommandFactory,
            IFactory<ICollectGarbageCommand> collectGarbageCommandFactory,
            IFactory<IShowCurrentBrokerConfigurationCommand> showCurrentBrokerConfigurationCommandFactory,
            IFactory<IShowAllFlagsCommand> showAllFlagsCommandFactory,
            IFactory<IShowUITweakToolsCommand> showUITweakToolCommandFactory,
            IFactory<IToggleChartTestToolsCommand> toggleChartTestToolsCommandFactory,
            IFactory<ITogglePerformanceMonitorCommand> togglePerformanceMonitorCommandFactory,
            IFactory<IMarkMemoryMeasurementEnableCommand> markMemoryMeasurementEnableCommandFactory,
            IFactory<IToggleMemoryMonitorCommand> toggleMemoryMonitorCommandFactory,
            IFactory<IMarkMemoryCommand> markMemoryCommandFactory,
            IFactory<IMemoryReportCommand> memoryReportCommandFactory,
            IFactory<IShareBugTemplateLinkCommand> createBugTemplateCommandFactory,
            IFactory<IShowPromptReviewDialogCommand> showPromptReviewDialogCommandFactory,
            IFactory<IDownloadNewBpaProxyListCommand> downloadNewBpaProxyListCommandFactory,
            IChartSourceImmediateUnloadProvider chartSourceImmediateUnloadProvider,
            IToastService toastService,
            IDialogService dialogService,
            IPlatformKindProvider platformKindProvider,
            IFactory<IToggleLogLevelMenuItemViewModel> toggleLogLevelMenuItemViewModelFactory,
            IShowDialogOnAppVersionMismatchService showDialogOnAppVersionMismatchService,
            IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            // Checks the runtime type of the injected configuration object, so this gate is
            // independent of the platformKindProvider check used for the UI Tweak Tool entry
            // further down.
            if (buildConfiguration is IDroidBuildConfiguration)
            {
                // Navigation works by view-model type; the target page receives no parameter from
                // this command.
                _itemsList.Add(testToolsItemViewModelFactory.Create("Startup Report",
                    new MobileRelayCommand(() => { navigationService.Push(typeof(StartupPerformance.StartupPerformanceTestToolViewModel)); }),
                        MenuIconType.Report));
            }

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Crash Test",
                    new MobileRelayCommand(() =>
                    {
                        // Thrown synchronously while the command executes, so the exception
                        // propagates out of whatever invoked the command. The next entry differs
                        // by raising it from the dispatcher instead.
                        throw new Exception("Crash test");
                    }), MenuIconType.Danger));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Dispatch Crash Test to Main Thread",
                    new MobileRelayCommand(() =>
                    {
                        // The task returned by ExecuteAsync is not awaited, so the command
                        // finishes at once. The exception is raised later, inside the low-priority
                        // delegate on the main thread, and its message says the resulting report
                        // should be ignored.
                        mainThreadDispatcher.ExecuteAsync(
                            () =>
                            {
                                throw new Exception(
                                    "Dispatch Crash Test to Main Thread button was pressed. Exception was thrown manually. Report in cBraltar should be ignored");
                            }, DispatcherPriority.Low, PublicCancellationToken.None);
                    }), MenuIconType.Danger));

            // Factory-built commands are created once here; the whole page shares one instance of
            // each for its lifetime.
            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Throw unobserved task exception and handle it",
                    throwAndHandleUnobservedTaskExceptionCommandFactory.Create(), MenuIconType.Danger));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create(CrashTestSeconds, crashTestWithTimeoutCommandFactory.Create(),
                    MenuIconType.Danger));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Raise event without subscription",
                    checkRaiseEventWithoutSubscribersCommandFactory.Create()));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Toggle UI Thread Violation",
                    uiThreadPolicyViolationToggleCommandFactory.Create()));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Invalidate AuthToken", invalidateAuthTokenCommandFactory.Create()));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Show something went wrong dialog from Login Screen",
                    new MobileRelayCommand(() =>
                    {
                        // Fire-and-forget as well: the command returns before the user closes the
                        // box. The title, body and button use localized strings, and the dialog is
                        // opened with PublicCancellationToken.None, so this code never cancels it.
                        dialogService.ShowMessageBoxAsync(
                            MobileStrings.Error,
                            MobileStrings.ErrorOccurredPleaseTryAgainLaterIfTheProblemPersistPleaseContactSupport,
                            MobileStrings.Close,
                            PublicCancellationToken.None);
                    })));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("GC.Collect", collectGarbageCommandFactory.Create(),
                    MenuIconType.GC));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Show current broker configuration",
                    showCurrentBrokerConfigurationCommandFactory.Create(), MenuIconType.Settings));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Show testing view (all flags, input controls)",
                    showAllFlagsCommandFactory.Create(), MenuIconType.List));

            // Second platform gate, this one asking the platform provider rather than testing the
            // build configuration type.
            if (platformKindProvider.IsAndroid)
            {
                _itemsList.Add(
                    testToolsItemViewModelFactory.Create(
                        "Show UI Tweak Tool",
                        showUITweakToolCommandFactory.Create(),
                        MenuIconType.List));
            }

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Toggle Chart Test Tools",
                    toggleChartTestToolsCommandFactory.Create()));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Unload Charts Sources Immediately",
                    new MobileRelayCommand(() =>
                    {
                        // Sets a flag on the shared unload provider, and nothing in this class
                        // sets it back. The toast only tells the user that the setting lasts until
                        // the app restarts.
                        chartSourceImmediateUnloadProvider.UnloadImmediate = true;
                        toastService.ShowSingleToast(
                            "Chart sources will be unloaded immediatelly. This option will be set back only when application will be restarted");
                    })));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Performance Monitor", togglePerformanceMonitorCommandFactory.Create()));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Enable Memory Measurement", markMemoryMeasurementEnableCommandFactory.Create(), MenuIconType.EnableMemoryMeasurement));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Memory Monitor", toggleMemoryMonitorCommandFactory.Create(), MenuIconType.MemoryMonitor));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Mark Memory", markMemoryCommandFactory.Create(), MenuIconType.Edit));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Memory Report", memoryReportCommandFactory.Create(), MenuIconType.Report));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Share Bug Template", createBugTemplateCommandFactory.Create(),
                    MenuIconType.Share));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Show Prompt Review Dialog", showPromptReviewDialogCommandFactory.Create(),
                    MenuIconType.CreatePriceAlert));

            // The method group itself becomes the command's action, so each execution calls
            // ShowDialog directly with no extra handling.
            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Show Version Mismatch Dialog",
                    new MobileRelayCommand(showDialogOnAppVersionMismatchService.ShowDialog),
                    MenuIconType.SignOut));

            _itemsList.Add(
                testToolsItemViewModelFactory.Create(
                    "Download Proxy List",
                    downloadNewBpaProxyListCommandFactory.Create(),
                    MenuIconType.Download
                )
            );

            // This entry comes from its own factory with no title or command supplied here. It
            // compiles into this list only because the log-level item type is assignable to
            // ITestToolsItemViewModel.
            _itemsList.Add(toggleLogLevelMenuItemViewModelFactory.Create());

            // Navigates by type, the same way as the Startup Report entry; no parameter is passed
            // to the download page.
            _itemsList.Add(
                testToolsItemViewModelFactory.Create("Download ChartJson",
                    new MobileRelayCommand(() => { navigationService.Push(typeof(DownloadChartsViewModel)); }),
                    MenuIconType.Share));

			// Runs after every Add, once the list is complete. Items is get-only, so this is its
			// only assignment.
			this.Items = this._itemsList.AsUIThreadCollection();
        }

        public IUIThreadCollection<ITestToolsItemViewModel> Items { get; }

        /// <summary>
        /// A fixed analytics identifier that does not depend on the platform gates or the item
        /// list.
        /// </summary>
        public override string AnalyticScreenId => "TestToolsViewModel";

        /// <summary>
        /// Disposal order is entries, then the UI collection, then the base page.
        /// </summary>
        public override void Dispose()
        {
            // Iterates the private list rather than Items, so every entry created in the
            // constructor is disposed, including the log-level item from its separate factory.
            foreach (ITestToolsItemViewModel item in _itemsList)
            {
                item.Dispose();
            }

            this.Items.Dispose();
            base.Dispose();
        }
    }
}
