using Core.Container.Attributes;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying
{
    /// <summary>
    /// Holds the amount typed on a copying screen; starts at zero.
    /// </summary>
    [Export(InstanceKind.Unique, typeof(IAmountVariableValueSource))]
    public class AmountVariableValueSource : VariableValueSource<decimal>, IAmountVariableValueSource
    {
        public AmountVariableValueSource() : base(0m)
        {
        }
    }
}
