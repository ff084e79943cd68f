using System.Collections.Generic;
using Mobile.Domain.Tutorial;

namespace Mobile.ViewModels.Tutorial
{
    public interface IViewModelWithTutorial
    {
        /// <summary>
        /// Tutorial steps that may be shown over this screen.
        /// </summary>
        IEnumerable<TutorialStep> SupportedSteps { get; }
    }
}
