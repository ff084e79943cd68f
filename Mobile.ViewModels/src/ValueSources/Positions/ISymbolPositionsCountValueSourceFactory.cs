namespace Mobile.ViewModels.ValueSources.Positions
{
    /// <summary>
    /// Factory contract that declares no members, so it exposes no operations.
    /// </summary>
    public interface ISymbolPositionsCountValueSourceFactory
    {
    }
}
