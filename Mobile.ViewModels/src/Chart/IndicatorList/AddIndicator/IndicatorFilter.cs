/*
 * Matches indicator metadata against a search pattern and notifies listeners whenever the pattern
 * is set. The container creates a separate instance for each dependency.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Filter;
using Mobile.AlgoModel.Metadata;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    [Export(typeof(IIndicatorFilter), InstanceKind.PerDependency)]
    public class IndicatorFilter : IIndicatorFilter
    {
        private readonly IAlgoNameFilter _algoNameFilter;
        private string? _pattern;

        public IndicatorFilter(IAlgoNameFilter algoNameFilter)
        {
            _algoNameFilter = algoNameFilter;
        }

        /// <summary>
        /// An indicator passes when either its full name or its short name matches. How a null
        /// pattern matches is decided by the name filter.
        /// </summary>
        public bool MatchesTheFilter(IndicatorMetadata metadata)
        {
            return _algoNameFilter.Matches(_pattern, metadata.Name)
                || _algoNameFilter.Matches(_pattern, metadata.ShortName);
        }

        public event Action? Changed;

        /// <summary>
        /// Changed is raised on every call, even when the new pattern equals the old one.
        /// </summary>
        public void SetPattern(string? pattern)
        {
            _pattern = pattern;
            Changed.Raise();
        }
    }
}
