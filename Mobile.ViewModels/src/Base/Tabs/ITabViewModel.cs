using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Services.Analytic;
using System.Collections.Generic;

namespace Mobile.ViewModels.Base.Tabs
{
    /// <summary>
    /// Viewmodel, that is presented in the screen and is actually a tab. If page viewmodels aren't used (for example on Windows), tab viewmodel becomes a primary abstraction.
    /// </summary>
    public interface ITabViewModel : IViewModel, IAnalyticIdProvider, ITitleProvider
    {
        /// <summary>
        /// Informational message for the tab, kept apart from Title.
        /// </summary>
        string TabInfoMessage { get; }

        IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }
    }
}
