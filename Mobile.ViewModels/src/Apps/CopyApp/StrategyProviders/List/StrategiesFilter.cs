/*
 * Decides whether a strategy provider matches the current search text, which is read through a
 * callback on every check. The text is trimmed and lowercased; null, empty or whitespace text
 * matches every provider. Otherwise the provider matches if its lowercased name contains the text,
 * or if it has Details whose lowercased nickname contains it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Copy.StrategyProviders;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    [Export(InstanceKind.PerAppInstance, typeof(IStrategiesFilter))]
    public class StrategiesFilter : IStrategiesFilter
    {
        private readonly System.Func<string> _getSearchText;

        public StrategiesFilter([NotNull] System.Func<string> getSearchText)
        {
            _getSearchText = getSearchText;
        }

        public bool MatchesTheFilter(IStrategyProvider strategyProvider)
        {
            // Example: the search text "  Alpha " becomes "alpha", which matches a provider named
            // "AlphaFund".
            var searchText = _getSearchText.Invoke()?.Trim().ToLower();

            if (string.IsNullOrWhiteSpace(searchText))
            {
                return true;
            }

            return strategyProvider.Name.ToLower().Contains(searchText) ||
                   strategyProvider.Details != null && strategyProvider.Details.UserNickname.ToLower().Contains(searchText);
        }

        public event System.Action Changed;
    }
}
