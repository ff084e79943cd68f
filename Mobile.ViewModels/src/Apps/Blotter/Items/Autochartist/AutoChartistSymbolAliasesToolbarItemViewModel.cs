/*
 * Empty class that only implements the marker interface of the same name.
 */
namespace Mobile.ViewModels.Apps.Blotter.Items.Autochartist
{
    public class AutoChartistSymbolAliasesToolbarItemViewModel : IAutoChartistSymbolAliasesToolbarItemViewModel
    {
    }
}
