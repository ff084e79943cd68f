namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public class BlotterTargetSymbolAliasesToolbarItemViewModel : IBlotterTargetSymbolAliasesToolbarItemViewModel
    {
    }
}
