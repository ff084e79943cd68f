namespace Mobile.ViewModels.ValueSources.Positions
{
    /// <summary>
    /// Implements its empty factory interface; the class declares no members.
    /// </summary>
    public class SymbolPositionsCountValueSourceFactory : ISymbolPositionsCountValueSourceFactory
    {
    }
}
