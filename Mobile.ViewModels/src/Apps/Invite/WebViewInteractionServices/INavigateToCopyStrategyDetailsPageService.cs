/*
 * Navigates to a copy strategy details page for a strategy id given as a non-null string; the
 * returned task is never null.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.Invite.WebViewInteractionServices
{
    public interface INavigateToCopyStrategyDetailsPageService
    {
        [NotNull]
        Task NavigateToStrategy([NotNull] string strategyIdAsString);
    }
}
