using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying
{
    /// <summary>
    /// Amount to invest, shared by the copying screen and its start command.
    /// </summary>
    public interface IAmountVariableValueSource : IVariableValueSource<decimal>
    {
    }
}
