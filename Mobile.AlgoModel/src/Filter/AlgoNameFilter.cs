using System;
using Core.Container.Attributes;

namespace Mobile.AlgoModel.Filter
{
    /// <summary>
    /// A name matches when it contains the pattern, ignoring case; an empty pattern matches all.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IAlgoNameFilter))]
    public class AlgoNameFilter : IAlgoNameFilter
    {
        public bool Matches(string pattern, string name)
        {
            if (string.IsNullOrWhiteSpace(pattern))
            {
                return true;
            }
            return name != null && name.IndexOf(pattern.Trim(), StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
