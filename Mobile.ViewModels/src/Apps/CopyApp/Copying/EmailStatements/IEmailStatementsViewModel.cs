/*
 * Email statements screen: a UI-thread list of checkbox tree groups and a loading flag, plus
 * title, analytics id and navigation.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    public interface IEmailStatementsViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider
    {
        UIThreadCollection<ICheckBoxTreeGroupViewModel> Groups { get; }
        bool IsLoading { get; }
    }
}
