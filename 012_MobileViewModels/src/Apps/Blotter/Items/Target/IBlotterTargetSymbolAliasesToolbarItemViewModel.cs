namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public interface IBlotterTargetSymbolAliasesToolbarItemViewModel
    {
    }
}
