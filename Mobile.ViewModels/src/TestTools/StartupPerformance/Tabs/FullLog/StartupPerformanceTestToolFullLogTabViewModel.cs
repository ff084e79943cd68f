/*
 * Shows the startup log service's full report as one block of text, with a command that copies it
 * to the clipboard. Unlike the category tabs, it does not derive from the shared tab base and has
 * no elapsed total, so the parent page appends it after the sorted tabs.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    [Export(typeof(IStartupPerformanceTestToolFullLogTabViewModel))]
    public class StartupPerformanceTestToolFullLogTabViewModel: Base.ViewModel, IStartupPerformanceTestToolFullLogTabViewModel
    {
        private readonly ICopyTextToClipboardService _copyTextToClipboardService;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = Array.Empty<IToolbarItemViewModel>();

        public StartupPerformanceTestToolFullLogTabViewModel(
                ICopyTextToClipboardService copyTextToClipboardService,
                IStartupPerformanceLogService startupPerformanceLogService)
        {
            _copyTextToClipboardService = copyTextToClipboardService;
            CopyFullReportToClipboardCommand = new MobileRelayCommand(CopyFullReportToClipboard);
            // The report text is captured once here; later changes to the service's report are not
            // reflected.
            FullLog = startupPerformanceLogService.FullReport;
        }

        public string AnalyticScreenId { get; } = "StartupPerformanceTestToolFullLogTabViewModel";
        
        public string Title { get; } = "Full Log";
        
        /// <summary>
        /// No info message is shown for this tab.
        /// </summary>
        public string TabInfoMessage { get; } = null;
        
        /// <summary>
        /// Nothing is left to build, since the text is set in the constructor, but the parent still
        /// calls this for every tab.
        /// </summary>
        public void Initialize() { }

        public string FullLog { get; }

        public Core.Binding.Core.IMobileCommand CopyFullReportToClipboardCommand { get; }

        private void CopyFullReportToClipboard()
        {
            // Copies the text captured at construction, not a fresh read of the report.
            _copyTextToClipboardService.CopyToClipboard(FullLog);
        }

        public void Dispose()
        {
            CopyFullReportToClipboardCommand.Dispose();
        }
    }
}
