namespace Mobile.ViewModels.Symbols.Info.Providers.Base
{
    /// <summary>
    /// Row titles of the symbol's basic properties; the wording depends on the broker.
    /// </summary>
    public interface IBasePropertiesConfiguration
    {
        string SymbolTitle { get; }
        string DescriptionTitle { get; }
        string MinimumChangeTitle { get; }
    }
}
